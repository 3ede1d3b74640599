/*
 * Runs the form's search for imported tax receipts (comprobantes) and shows the results in a grid.
 * At load, the handler makes sure a saved grid layout exists for each of three origins, restores
 * the Clientes layout and creates two background callbacks and a loading splash. The search button
 * checks the dates and the typed list of values and builds the quoted `valores` string from that
 * list. It then hands SearchDateRange2 to callback2 on a new thread, which runs one stored
 * procedure per origin and merges the rows. Callback2's GralCallBack event is handled by
 * Callback_GralCallBack2, which converts the amounts, builds the table for the chosen mode and
 * binds it to the grid. The shared flag bEnableEvents stays false from the click until that
 * handler finishes, so other guarded handlers ignore events in between.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using static LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using System.IO;
using LORVAVEX.PROCNASA.Security.EntityObjects;
using AuditaNETCoreFenreVik.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using System.Collections.Concurrent;
using LORVAVEX.MINETRA.WinForms.Common;
using LORVAVEX.MINETRA.WinForms.Common.Classes;

namespace AuditaNETFenreVik.Forms
{
    public partial class xANC110612 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        /// <summary>
        /// Clears bEnableEvents for the whole setup, so guarded handlers that controls raise while
        /// they are being configured do nothing. The finally block sets it back whether or not
        /// setup fails.
        /// </summary>
        private void xANC110612_Load(object sender, EventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {
                    // With this false, the FINISHED branch of Callback_GralCallBack2 binds only
                    // rows whose CANCELADO is '0'.
                    m_IsCancelledVisible = false;
                    this.ExportarEspiritbarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    this.TrabajadoresEspiritbarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    // Visibility is only raised here when SesionId is positive; otherwise the
                    // button keeps whatever visibility it already had.
                    if (SesionId > 0)
                        this.SelectSINFBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    this.SetProgramMessage("Cargando información");
                    this.TempGridCheckMarkSelection = new GridCheckBoxRowSelector(this.ImportGrid1View);
                    this.FormNameBarStaticItem.Caption = this.Name;
                    loadActualDate();
                    habilitaControles();
                    LoadUserPermissions();


                    try
                    {
                        // For each origin whose layout file is missing, the grid's current layout
                        // is saved under that origin's name. Clientes and Proveedores therefore
                        // both start from whatever layout ImportGrid1View has at this moment.
                        CLS_xtraGridControl MyClsDevExpressLayout = new CLS_xtraGridControl();

                        // Valida que el archivo exista
                        if (!File.Exists(string.Format("{0}", GetPathFileLayout("Clientes"))))
                            MyClsDevExpressLayout.SaveDevexpressLayout(GetNameLayout("Clientes"), ImportGrid1View);

                        if (!File.Exists(string.Format("{0}", GetPathFileLayout("Proveedores"))))
                            MyClsDevExpressLayout.SaveDevexpressLayout(GetNameLayout("Proveedores"), ImportGrid1View);

                        if (!File.Exists(string.Format("{0}", GetPathFileLayout("Recibos de Nómina"))))
                        {
                            // The nómina layout is taken from the embedded Recibo resource,
                            // encoded as UTF-8 bytes and rewound to position 0 before DevExpress
                            // reads it.
                            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(AuditaNETFenreVik.Properties.Resources.Recibo));
                            ms.Seek(0, SeekOrigin.Begin);
                            ImportGrid1View.RestoreLayoutFromStream(ms);
                            MyClsDevExpressLayout.SaveDevexpressLayout(GetNameLayout("Recibos de Nómina"), ImportGrid1View);
                        }

                        // Runs on every load, so the grid always opens with the Clientes layout,
                        // whichever files had to be created.
                        RestoreDevexpressLayout(GetNameLayout("Clientes"), ref ImportGrid1View);
                    }
                    catch
                    {
                    }
                    this.LoadSettingsSatellite();
                    // Events raised through `callback` reach Callback_GralCallBack, whose body is
                    // empty. The search reports only through callback2.
                    this.callback = new CLS_BackgroundCallBack();
                    this.callback.GralCallBack += new EventHandler<CLS_BackgroundResponse>(this.Callback_GralCallBack);

                    this.callback2 = new CLS_BackgroundCallBack();
                    this.callback2.GralCallBack += new EventHandler<CLS_BackgroundResponse>(this.Callback_GralCallBack2);

                    // The splash is shown when a search starts and hidden by each ending branch of
                    // Callback_GralCallBack2.
                    this.LoadingSplash = new CTRL_LoadingSplash(this);
                }
                catch (Exception ex)
                {
                    // Any setup error outside the inner layout block is shown with its stack
                    // trace, and the form stays open.
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                finally
                {
                    bEnableEvents = true;
                    SetProgramMessage("");
                }
            }
        }

        /// <summary>
        /// Saves the grid layout under the Clientes name with a satellite code: "0" for GUARDATA,
        /// "1" for AUDITANET, and an empty string for any other satellite name.
        /// </summary>
        private void xANC110612_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                String Satellite = "";
                try
                {                    

                    if (CurrentSettings.SatelliteName == "GUARDATA")
                    {
                        Satellite = "0";
                    }
                    if (CurrentSettings.SatelliteName == "AUDITANET")
                    {
                        Satellite = "1";
                    }
                    CLS_xtraGridControl MyClsDevExpressLayout = new CLS_xtraGridControl();
                    // Whatever columns the last search added or removed are part of the layout
                    // saved here.
                    MyClsDevExpressLayout.SaveDevexpressLayout(GetNameLayout("Clientes"), Satellite, ImportGrid1View);
                    this.Cursor = Cursors.WaitCursor;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                finally
                {
                    bEnableEvents = true;
                    this.Cursor = Cursors.Default;                    
                    SetProgramMessage("");
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. It validates input, builds the query values and starts the
        /// background search; the results come back through Callback_GralCallBack2.
        /// </summary>
        private void SearchSimpleButton_Click(object sender, EventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {

                    // Old results are cleared before validation, so the grid stays empty even when
                    // the search is cancelled or rejected.
                    ImportGrid2Control1.DataSource = null;

                    // A search starts only when callback has no live ThreadToRun; otherwise the
                    // click does nothing and bEnableEvents stays false.
                    if ((this.callback.ThreadToRun == null || !this.callback.ThreadToRun.IsAlive))
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // Lets the wait cursor paint before parsing and any dialogs. Reentrant
                        // clicks are ignored because bEnableEvents is already false.
                        Application.DoEvents();

                        // The start date is parsed from FechaInicialDateEdit's text and the end date
                        // from FechaFinalDateEdit's text. These values are used whatever the search
                        // mode is.
                        if (!DateTime.TryParse(FechaInicialDateEdit.Text, out LastDateInit))
                        {
                            throw new System.Exception("La fecha inicial no tien un formato valido");
                        }
                        if (!DateTime.TryParse(FechaFinalDateEdit.Text, out LastDateEnd))
                        {
                            throw new System.Exception("La fecha final no tien un formato valido");
                        }

                        // Both dates are turned into year-month-day text with zero-padded month
                        // and day. These fields are sent to the stored procedure as @FINI and
                        // @FFINAL.
                        fechainicial = LastDateInit.ToString("yyyy-MM-dd");
                        fechafinal = LastDateEnd.ToString("yyyy-MM-dd");

                        // RemoveEmptyEntries drops the empty pieces that adjacent separators leave
                        // behind. The pieces keep their surrounding spaces; only the loop and the
                        // later lookups trim them.
                        ListaValores = textBoxListaValores.Text.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                        string[] _RFCs = new string[ListaValores.Length];

                        List<string> ValoresDistintos = new List<string>();

                        int cont = 0;
                        int contadorUUIDCortos = 0;
                        int contadorUUIDLargos = 0;
                        // Each value is trimmed, has its single quotes doubled and is wrapped as
                        // ('value'); the wrapped values are joined with " ,". For example, A and
                        // O'B give ('A') ,('O''B'). The result is stored in the `valores` field
                        // and sent as @Valores.
                        if (ListaValores.Length != 0)
                        {
                            foreach (string listaString in ListaValores)
                            {
                                cont++;
                                if (cont == 1)
                                {
                                    valores = "('" + listaString.Trim().Replace("'", "''") + "')";
                                }
                                else
                                {
                                    valores = valores + " ,('" + listaString.Trim().Replace("'", "''") + "')";
                                }
                                // ValoresDistintos collects the distinct trimmed values. If the raw
                                // list is longer than this, the input had duplicates. For example,
                                // A, B, A gives 3 values against 2 distinct ones.
                                if (ValoresDistintos.Contains(listaString.Trim()) == false)
                                {
                                    ValoresDistintos.Add(listaString.Trim());
                                }
                            }

                        }
                        // The mode comes from the combo text in upper case. Text other than UUID,
                        // POR RANGO DE FECHAS or RFC skips every check below and still starts the
                        // search.
                        switch (BusquedaPorcomboBoxEdit.Text.ToUpper())
                        {
                            case "UUID":
                                // The finally block below is empty, so every early return has to
                                // restore bEnableEvents and the cursor itself, as this one does.
                                if (String.IsNullOrWhiteSpace(textBoxListaValores.Text))
                                {
                                    bEnableEvents = true;
                                    this.Cursor = Cursors.Default;
                                    return;
                                }
                                
                                // A hyphenated UUID is 36 characters long. Lengths are measured on
                                // the untrimmed pieces, so a valid UUID with a trailing space
                                // counts as too long, and a 35-character value counts as too
                                // short.
                                foreach (string datos in ListaValores)
                                {
                                    if (datos.Length > 36)
                                    {
                                        contadorUUIDLargos++;
                                    }
                                    if (datos.Length < 36)
                                    {
                                        contadorUUIDCortos++;
                                    }
                                }
                                // Long and short values are reported as one total, and the user
                                // may still go on with them.
                                if (contadorUUIDLargos > 0 || contadorUUIDCortos > 0)
                                {
                                    if (MessageBox.Show($"Existen {contadorUUIDLargos + contadorUUIDCortos} UUID´s con una estructura incorrecta. ¿Desea continuar?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                                    {
                                        this.Cursor = Cursors.Default;
                                        bEnableEvents = true;
                                        return;
                                    }
                                }
                                // Duplicates are found by comparing the raw count with the
                                // distinct trimmed count gathered above. Answering anything other
                                // than Yes cancels the search.
                                if (ListaValores.Length > ValoresDistintos.Count)
                                {

                                    if (MessageBox.Show("Existen UUID´s repetidos ¿Desea continuar?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                                    {
                                        this.Cursor = Cursors.Default;
                                        bEnableEvents = true;
                                        return;
                                    }
                                }
                                _RFCs2 = _RFCs;
                                break;
                            // The TryParse calls above already required parsable text in every
                            // mode. This case also checks the editors' values and that the start
                            // date is not after the end date.
                            case "POR RANGO DE FECHAS":
                                // Validar fechas
                                if (FechaInicialDateEdit.EditValue == null || FechaFinalDateEdit.EditValue == null)
                                    throw new Exception("Debe establecer un rango de fecha");

                                if (FechaInicialDateEdit.DateTime > FechaFinalDateEdit.DateTime)
                                    throw new Exception("La fecha inicial no debe ser mayor que la fecha final.");
                                break;
                            case "RFC":
                                if (String.IsNullOrWhiteSpace(textBoxListaValores.Text))
                                {
                                    bEnableEvents = true;
                                    this.Cursor = Cursors.Default;
                                    return;
                                }
                                // Validar fechas solo si el rango de fecha fue marcado
                                if (UsarRangoFechascheckBox.Checked)
                                {
                                    if (FechaInicialDateEdit.EditValue == null || FechaFinalDateEdit.EditValue == null)
                                        throw new Exception("Debe establecer un rango de fecha");

                                    if (FechaInicialDateEdit.DateTime > FechaFinalDateEdit.DateTime)
                                        throw new Exception("La fecha inicial no debe ser mayor que la fecha final.");
                                }
                                // RFC values get only the duplicate prompt; there is no length
                                // check for them.
                                if (ListaValores.Length > ValoresDistintos.Count)
                                {

                                    if (MessageBox.Show("Existen RFC´s repetidos, ¿Desea continuar?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                                    {
                                        this.Cursor = Cursors.Default;
                                        bEnableEvents = true;
                                        return;
                                    }
                                }
                                break;
                            default:
                                break;
                        }

                        // The result lists and tables are reset for each search, so results from
                        // an earlier run are not merged into this one.
                        m_gMaestraCancList = new List<CLS_gMaestraInfo>();
                        m_gMaestraVigeList = new List<CLS_gMaestraInfo>();
                        this.OrigenesConsultados = new List<OrigenStruct>();
                        this.dtNombresImpuestos = new DataTable();
                        this.dtFacturasImpuestos = new DataTable();

                        // bEnableEvents stays false until Callback_GralCallBack2 resets it in its
                        // ERROR branch, its FINISHED finally block or its outer catch.
                        bEnableEvents = false;
                        this.LoadingSplash.Show("Espere un momento", "Cargando comprobantes...");

                        // Control values and fields are copied to locals on the UI thread, so the
                        // worker does not read controls. fechainicial and fechafinal are fields,
                        // so the delegate reads them when the thread runs, not now.
                        string origenes = this.OrigenlabelControl.Text; 
                        AuditaNETFenreVik.Forms.xANC110012.GeneralSettings CurrentSettings_ = CurrentSettings;
                        AuditaNETFenreVik.Forms.xANC110012.SatelliteType CurrentSatellite_ = CurrentSatellite;
                        List<OrigenStruct> OrigenesConsultados_ = OrigenesConsultados;
                        Boolean IsCancelledVisible = true;
                        List<CLS_AgrupacionesInfo> AgrupacionesList_ = AgrupacionesList;
                        int ChkRangoFecha_ = UsarRangoFechascheckBox.Checked ? 1 : 0;
                        string BusquedaPor_ = BusquedaPorcomboBoxEdit.Text.ToUpper();
                        this.SetProgramMessage("Cargando comprobantes...");
                        // The thread wraps SearchDateRange2 with the captured values and is handed
                        // to callback2.RunMethod. All further results arrive through callback2's
                        // event.
                        callback2.RunMethod(new System.Threading.Thread(new System.Threading.ThreadStart(delegate() { SearchDateRange2(origenes, AgrupacionesList_ ,OrigenesConsultados_, CurrentSettings_, fechainicial, fechafinal, CurrentSatellite_, IsCancelledVisible, ChkRangoFecha_, BusquedaPor_); })));
                    }

                }
                catch (Exception ex)
                {
                    // Errors before the thread starts, such as bad dates or an inverted range,
                    // land here. Events are re-enabled and the cursor reset, because nothing else
                    // will do it.
                    bEnableEvents = true;
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                finally
                {

                }
            }
        }

        /// <summary>
        /// Reports only through `callback`: FINISHED on success, or ERROR with the exception
        /// message. The handler for these, Callback_GralCallBack, has an empty body.
        /// </summary>
        private void SearchDateRange(LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer.CLS_gMaestraBAL gMaestraBAL, String Fini, String Ffin, Boolean MostrarCancelados, string Origen)
        {
            try
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("SearchMonthlySummary: {0}", ex.Message) });
            }
        }

        /// <summary>
        /// Runs on the worker thread and works only on its parameters and fields. Every outcome is
        /// sent back as an event on callback2: MESSAGE, then FINISHED with the merged table, or
        /// ERROR.
        /// </summary>
        private void SearchDateRange2(string origenes, List<CLS_AgrupacionesInfo> AgrupacionesList, List<OrigenStruct> OrigenesConsultados,
            AuditaNETFenreVik.Forms.xANC110012.GeneralSettings CurrentSettings, string fechainicial, string fechafinal, AuditaNETFenreVik.Forms.xANC110012.SatelliteType CurrentSatellite,
            Boolean IsCancelledVisible, int ChkRangoFecha, string BusquedaPor)
        {
            try
            {
                // Filtro por Origen
                bool Facturados = true;
                // All three flags are true, so AddOrigen runs for Clientes, Proveedores and
                // Recibos de Nómina in that order, and RemoveOrigen is never reached.
                bool Proveedores = true;
                bool Trabajadores = true;



                if (!Facturados)
                    origenes = this.RemoveOrigen(origenes, "Clientes");
                else
                    AddOrigen("Clientes");

                if (!Proveedores)
                    origenes = this.RemoveOrigen(origenes, "Proveedores");
                else
                    AddOrigen("Proveedores");
                if (!Trabajadores)
                    origenes = this.RemoveOrigen(origenes, "Recibos de Nómina");
                else
                    AddOrigen("Recibos de Nómina");

                List<CLS_gMaestraInfo> MyListCancelados = new List<CLS_gMaestraInfo>();
                List<CLS_gMaestraInfo> MyListNoCancelados = new List<CLS_gMaestraInfo>();
                DataTable dtAllDataSATGroup = new DataTable();
                DataTable dtAllDataSAT = new DataTable();

                DataTable dtCurrentSAT = new DataTable();
                DataTable dtObtenerCancelados = new DataTable();
                string strFiltroTimbrado = string.Empty;
                // @CampoFecha is chosen from the satellite's general configuration. "Fecha de
                // Facturación" selects the FechaFacturacion field name and any other value selects
                // FechaTimbrado. For a satellite name other than AUDITANET or GUARDATA it stays
                // empty.
                string Satellite = CurrentSettings.SatelliteName;
                if (Satellite == "AUDITANET")
                {
                    LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_GeneralConfig_BAL MyClsGeneralConfigBAL = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_GeneralConfig_BAL();
                    LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.CLS_GeneralConfig_Info GeneralConfigInfo = MyClsGeneralConfigBAL.GetGeneralConfigInfo();
                    if (GeneralConfigInfo.TipoFecha == "Fecha de Facturación")
                    {
                        strFiltroTimbrado = CurrentSettings.FieldsMaestra.FechaFacturacion;
                    }
                    else
                    {
                        strFiltroTimbrado = CurrentSettings.FieldsMaestra.FechaTimbrado;
                    }
                }
                if (Satellite == "GUARDATA")
                {
                    CLS_GeneralConfigBAL MyClsGeneralConfigBAL = new CLS_GeneralConfigBAL();
                    CLS_GeneralConfigInfo GeneralConfigInfo = MyClsGeneralConfigBAL.GetGeneralConfig();
                    if (GeneralConfigInfo.TipoFecha == "Fecha de Facturación")
                    {
                        strFiltroTimbrado = CurrentSettings.FieldsMaestra.FechaFacturacion;
                    }
                    else
                    {
                        strFiltroTimbrado = CurrentSettings.FieldsMaestra.FechaTimbrado;
                    }
                }


                CLS_MAESTRA gmaestra = new CLS_MAESTRA() { ConnectionString = CONFIG.SystemConnectionString };
                String strTableName = gmaestra.GetHeaderTableName(strFiltroTimbrado);

                // With an empty origin label, no query runs and FINISHED is sent with an empty
                // table that has no columns.
                if (!String.IsNullOrEmpty(origenes))
                {
                    callback2.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MESSAGE", StrValue = "Obtener información del rango seleccionado..." });

                    // The label text is split on commas and the single quotes are removed from
                    // each piece. For example, 'Clientes','Proveedores' gives Clientes and
                    // Proveedores. Pieces are not trimmed, so a space after a comma stays part of
                    // the name and that origin will not match.
                    var origenesArray = origenes.Split(',');
                    foreach (string origen in origenesArray)
                    {
                        // An origin is queried only when OrigenesConsultados holds an entry with
                        // the same name and Consultado false. UpdateOrigen is called for it before
                        // the query runs.
                        if (OrigenesConsultados.Exists(x => x.Nombre == origen.Replace("'", string.Empty) && x.Consultado == false))
                        {                           
                            UpdateOrigen(origen.Replace("'", string.Empty));                            
                            AuditaNETCoreFenreVik.BusinessLayer.CLS_Reports_BAL MyClsReports_BAL = new AuditaNETCoreFenreVik.BusinessLayer.CLS_Reports_BAL();                                                                                 
                            CLS_ReportBAL MyClsReportsBAL = new CLS_ReportBAL();
                            Hashtable hashTableParametros = new Hashtable();
                            hashTableParametros.Add("@FINI", fechainicial);
                            hashTableParametros.Add("@FFINAL", fechafinal);
                            hashTableParametros.Add("@Origen", origen.Replace("'", string.Empty));
                            // The checkbox and combo values were read on the UI thread before the
                            // worker started.
                            hashTableParametros.Add("@ChkRangoFecha", ChkRangoFecha);
                            hashTableParametros.Add("@BusquedaPor", BusquedaPor);
                            hashTableParametros.Add("@USR", LORVAVEX.PROCNASA.GLOBAL.gUsuario.Iniciales);
                            hashTableParametros.Add("@CampoFecha", strFiltroTimbrado);
                            // CurrentSatellite's name picks both the report name and the stored
                            // procedure. Both branches send the same parameters, with `valores`
                            // added as @Valores.
                            if (CurrentSatellite.ToString() == "AuditaNET")
                            {
                                hashTableParametros.Add("@Valores", valores);
                                CLS_ReportInfo ReportInfo = MyClsReportsBAL.GetReport("BusquedaAvanzadaComprobantesImportadosSAT");
                                // When the report record is missing or has no positive Id, it is
                                // created before the stored procedure runs.
                                if (ReportInfo == null || ReportInfo.Id <= 0)
                                {
                                    MyClsReports_BAL.GetOrCreateBusquedaAvanzada();
                                }
                                dtAllDataSAT = SqlHelper.GetTableFromStoredProcedure("usp_RPT_BUSQUEDAAVANZADACOMPROBANTESIMPORTADOSSAT", hashTableParametros, CONFIG.SystemConnectionString);
                            }
                            if (CurrentSatellite.ToString() == "Guardata")
                            {
                                hashTableParametros.Add("@Valores", valores);
                                CLS_ReportInfo ReportInfo = MyClsReportsBAL.GetReport("BusquedaAvanzadaComprobantesImportados");
                                if (ReportInfo == null || ReportInfo.Id <= 0)
                                {
                                    MyClsReports_BAL.GetOrCreateBusquedaAvanzadaGuardata();
                                }
                                dtAllDataSAT = SqlHelper.GetTableFromStoredProcedure("usp_RPT_BUSQUEDAAVANZADACOMPROBANTESIMPORTADOS", hashTableParametros, CONFIG.SystemConnectionString);

                            }

                            // Merge appends each origin's rows to the group table. The first merge
                            // also copies the columns, because the group table starts with none.
                            dtAllDataSATGroup.Merge(dtAllDataSAT);
                        }


                    }
                }
                // FINISHED carries the merged table for all queried origins, which may have no
                // rows.
                callback2.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED", Obj = dtAllDataSATGroup });
            }
            catch (Exception ex)
            {
                // Any failure, including a stored procedure error, becomes an ERROR event whose
                // message starts with "SearchData: ".
                callback2.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("SearchData: {0}", ex.Message) });
            }
        }


        /// <summary>
        /// Receives the events of `callback` and does nothing with them.
        /// </summary>
        private void Callback_GralCallBack(object sender, CLS_BackgroundResponse e)
        {
            try
            {

            }
            finally
            {

            }
        }

        /// <summary>
        /// Handles each step the search worker reports. The two counters are locals that feed the
        /// summary message shown by the FINISHED branch.
        /// </summary>
        private void Callback_GralCallBack2(object sender, CLS_BackgroundResponse e)
        {
            int CantidadComprobante = 0;
            int NumeroNoEncontrados = 0;
            try
            {
                switch (e.Response.StepCustom)
                {
                    // An error from the worker hides the splash and re-enables events. The cursor
                    // is reset by the outer finally block.
                    case "ERROR":
                        this.SetProgramMessage(String.Empty);
                        this.LoadingSplash.Hide();
                        MessageBox.Show(string.Format("El proceso terminó con error: {0}", e.Response.MssgError), "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        bEnableEvents = true;
                        break;
                    case "MESSAGE":
                        // Only updates the status text. The outer finally block still runs and
                        // sets the cursor back to Default at this first progress message.
                        this.SetProgramMessage(e.Response.StrValue);
                        break;
                    // FINISHED rewrites the amounts, builds the table for the mode and binds it.
                    // Its own finally block always re-enables events, hides the splash and shows
                    // the count message.
                    case "FINISHED":
                        try
                        {

                        ImportGrid2Control1.DataSource = null;
                        DataTable dtDataSATGroup = e.Response.Obj as DataTable;                        
                        if (dtDataSATGroup.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtDataSATGroup.Rows)
                            {
                                try
                                {
                                    // The button's enabled state is overwritten for every row, so
                                    // only the last row decides it. For example, a nómina egreso
                                    // row followed by a Clientes row leaves the button disabled.
                                    if (row["ORIGEN"].ToString().Trim() == "Recibos de Nómina" && string.Equals(row["TIPOCOMPROBANTE"].ToString().Trim(), "egreso"))
                                    {
                                        TrabajadoresEspiritbarButtonItem.Enabled = true;
                                    }
                                    else
                                        TrabajadoresEspiritbarButtonItem.Enabled = false;

                                        string vTotal = String.IsNullOrEmpty(row["TOTAL"].ToString()) ? "0" : row["TOTAL"].ToString();
                                        string vSubTotal = String.IsNullOrEmpty(row["SUBTOTAL"].ToString()) ? "0" : row["SUBTOTAL"].ToString();
                                        string vIVA = String.IsNullOrEmpty(row["IVA"].ToString()) ? "0" : row["IVA"].ToString();
                                        string vDescuento = String.IsNullOrEmpty(row["DESCUENTO"].ToString()) ? "0" : row["DESCUENTO"].ToString();
                                        string vMOntoPago = String.IsNullOrEmpty(row["MONTOPAGO"].ToString()) ? "0" : row["MONTOPAGO"].ToString();
                                        string vTipoCambio = String.IsNullOrEmpty(row["TIPOCAMBIO"].ToString()) ? "0" : row["TIPOCAMBIO"].ToString();
                                        // Each amount is passed through ToCurrency2 with the row's
                                        // exchange rate, currency, origin and document type. The
                                        // result is written back into the same row, so the
                                        // worker's table is changed in place.
                                        row["TOTAL"] = ToCurrency2(Convert.ToDouble(vTotal), Convert.ToDouble(vTipoCambio), row["MONEDA"].ToString().Trim(), row["ORIGEN"].ToString().Trim(), row["TIPOCOMPROBANTE"].ToString().Trim());                                    
                                        row["SUBTOTAL"] = ToCurrency2(Convert.ToDouble(vSubTotal), Convert.ToDouble(vTipoCambio), row["MONEDA"].ToString().Trim() , row["ORIGEN"].ToString().Trim(), row["TIPOCOMPROBANTE"].ToString().Trim());                                    
                                        row["IVA"] = ToCurrency2(Convert.ToDouble(vIVA), Convert.ToDouble(vTipoCambio), row["MONEDA"].ToString().Trim(), row["ORIGEN"].ToString().Trim(), row["TIPOCOMPROBANTE"].ToString().Trim());                                    
                                        row["DESCUENTO"] = ToCurrency2(Convert.ToDouble(vDescuento), Convert.ToDouble(vTipoCambio), row["MONEDA"].ToString().Trim(), row["ORIGEN"].ToString().Trim(), row["TIPOCOMPROBANTE"].ToString().Trim());                                    
                                        row["MONTOPAGO"] = ToCurrency2(Convert.ToDouble(vMOntoPago), Convert.ToDouble(vTipoCambio), row["MONEDA"].ToString().Trim(), row["ORIGEN"].ToString().Trim(), row["TIPOCOMPROBANTE"].ToString().Trim());
                                }
                                catch (Exception)
                                {

                                    // A row error is rethrown, so the outer handlers run in this
                                    // order: the FINISHED finally block with its count message,
                                    // then the outer catch with the error message.
                                    throw;
                                }
                                
                            }
                        }
                        // Clone copies only the columns, so found rows and placeholder rows can be
                        // added in the order the values were entered.
                        DataTable ds = dtDataSATGroup.Clone();

                        ds.TableName = "dtCompImportSAT";
                        int cont = 0;
                        // The mode and ListaValores are read again at this point from the combo
                        // and the field; they are not taken from what the worker received.
                        switch (BusquedaPorcomboBoxEdit.Text.ToUpper())
                        {
                            // Only the first matching row is imported for each UUID. Each value
                            // adds exactly one row and increments cont once, so cont always equals
                            // the row count and ds.Rows[cont] is the row just added. For example,
                            // A found, B missing, A again gives three rows: A, a placeholder for
                            // B, then A.
                            case "UUID":
                                foreach (string item in ListaValores)
                                {
                                    // The value is trimmed and its quotes doubled for the Select
                                    // filter, while a placeholder row keeps the untrimmed text in
                                    // its UUID column.
                                    DataRow[] MyDataRows = dtDataSATGroup.Select(string.Format("UUID='{0}'", item.Trim().Replace("'", "''")));
                                    if (MyDataRows.Length > 0)
                                    {
                                        ds.ImportRow(MyDataRows[0]);
                                        cont++;
                                    }
                                    else
                                    {
                                        ds.Rows.Add();
                                        ds.Rows[cont]["CANCELADO"] = 0;
                                        ds.Rows[cont]["IDPDF"] = 0;                                        
                                        ds.Rows[cont]["ORIGEN"] = "";
                                        ds.Rows[cont]["TIPOCOMPROBANTE"] = "";
                                        ds.Rows[cont]["TIPOCAMBIO"] = 0;
                                        ds.Rows[cont]["TOTAL"] = 0;                                        
                                        ds.Rows[cont]["SUBTOTAL"] = 0;
                                        ds.Rows[cont]["IVA"] = 0;
                                        ds.Rows[cont]["DESCUENTO"] = 0;
                                        ds.Rows[cont]["RFCEMISOR"] = "";
                                        ds.Rows[cont]["RFCRECEPTOR"] = "";
                                        ds.Rows[cont]["UUID"] = item;
                                        ds.Rows[cont]["RAZONSOCIALEMISOR"] = "No se encontro el UUID";
                                        ds.Rows[cont]["RAZONSOCIALRECEPTOR"] = "No se encontro el UUID";
                                        cont++;
                                        // NumeroNoEncontrados counts the UUID placeholder rows so the
                                        // final message can leave them out of the found count.
                                        NumeroNoEncontrados++;
                                    }
                                }

                                break;
                            case "POR RANGO DE FECHAS":
                                // The merged table is shown as it is. ds now refers to that same
                                // table, so the dtCompImportSAT name and the clone are dropped.
                                ds = dtDataSATGroup;
                                break;
                            // Every row whose issuer or receiver RFC matches is imported, so one
                            // RFC can bring many rows. A row with both of its RFCs in the list is
                            // imported twice. cont grows once per row added, so ds.Rows[cont]
                            // still points at the next placeholder.
                            case "RFC":
                                foreach (string item in ListaValores)
                                {
                                    DataRow[] MyRFCRows = dtDataSATGroup.Select(string.Format("RFCEMISOR='{0}' or RFCRECEPTOR='{0}'",item.Trim().Replace("'", "''")));
                                    if (MyRFCRows.Length > 0)
                                    {
                                        foreach (DataRow row in MyRFCRows)
                                        {
                                            ds.ImportRow(row);
                                            cont++;
                                        }
                                    }
                                    else
                                    {
                                        ds.Rows.Add();
                                        ds.Rows[cont]["CANCELADO"] = 0;
                                        ds.Rows[cont]["IDPDF"] = 0;                                                                                
                                        ds.Rows[cont]["ORIGEN"] = "";
                                        ds.Rows[cont]["TIPOCOMPROBANTE"] = "";
                                        ds.Rows[cont]["TIPOCAMBIO"] = 0;
                                        ds.Rows[cont]["TOTAL"] = 0;                                        
                                        ds.Rows[cont]["SUBTOTAL"] = 0;
                                        ds.Rows[cont]["IVA"] = 0;
                                        ds.Rows[cont]["DESCUENTO"] = 0;
                                        ds.Rows[cont]["RFCEMISOR"] = item;
                                        ds.Rows[cont]["RFCRECEPTOR"] = item;
                                        ds.Rows[cont]["UUID"] = item;
                                        ds.Rows[cont]["RAZONSOCIALEMISOR"] = "No se encontro el RFC";
                                        ds.Rows[cont]["RAZONSOCIALRECEPTOR"] = "No se encontro el RFC";
                                        cont++;
                                        // RFC placeholders are counted too, so the final message
                                        // leaves them out of the found count.
                                        NumeroNoEncontrados++;
                                    }
                                }
                                break;
                            default:
                                break;
                        }

                        // When cancelled rows are hidden, only rows whose CANCELADO equals '0' are
                        // copied. Placeholder rows have CANCELADO set to 0, so they are kept.
                        if (this.m_IsCancelledVisible)
                        {
                            // addAndRemoveColumns returns a view, and that view replaces
                            // ImportGrid1View before the data is bound.
                            ImportGrid1View = this.addAndRemoveColumns(ds, ImportGrid1View);
                            ImportGrid2Control1.DataSource = ds; 
                            // Placeholder rows are included in this count; the final message
                            // subtracts them again.
                            CantidadComprobante = ds.Rows.Count;
                        }
                        if (!this.m_IsCancelledVisible)
                        {
                            DataTable dt = ds.Clone();
                            DataRow[] dr = ds.Select("CANCELADO='0'");
                            foreach (DataRow Dr in dr)
                            {
                                dt.ImportRow(Dr);
                            }

                            ImportGrid1View = this.addAndRemoveColumns(dt, ImportGrid1View);
                            ImportGrid2Control1.DataSource = dt;
                            CantidadComprobante = dt.Rows.Count;
                        }

                        // Group rows are expanded so every bound row is visible right away.
                        ImportGrid1View.ExpandAllGroups();
                        }
                        catch (Exception ex)
                        {
                            // The error is passed on after the finally block below runs, and then
                            // reaches the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            bEnableEvents = true;
                            this.SetProgramMessage(String.Empty);
                            this.LoadingSplash.Hide();
                            // The message runs in finally, so it appears even after an error. It
                            // reports rows shown minus UUID or RFC placeholders, against the number of
                            // values entered. For example, 5 UUIDs with 2 not found gives 3 of 5.
                            MessageBox.Show(String.Format("Se encontraron {0} comprobantes de {1}", CantidadComprobante-NumeroNoEncontrados, ListaValores.Count()), "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Reached by errors rethrown from the FINISHED branch, or by an error in the ERROR
                // or MESSAGE handling. It clears the status, hides the splash, shows the error and
                // re-enables events.
                this.SetProgramMessage(String.Empty);
                this.LoadingSplash.Hide();
                MessageBox.Show(String.Format("Callback_GralCallBack2: {0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                bEnableEvents = true;
            }
            finally
            {
                // Runs after every step, MESSAGE included, so the wait cursor set at the click
                // does not last past the first report from the worker.
                this.Cursor = Cursors.Default;
            }
        }


    }
}
