/*
 * A ribbon form for looking up fiscal documents for the Clientes, Proveedores and Recibos de
 * Nómina origins, under either the Guardata or the AuditaNET satellite. LoadSettingsSatellite
 * fills CurrentSettings, BookId and AgrupacionesList for the current satellite, so it has to run
 * before anything reads them. LoadUserPermissions writes the allowed origins into
 * OrigenlabelControl.Text as a quoted, comma-separated list, and RemoveOrigen edits strings in
 * that same format. OrigenesConsultados records which origins have been queried, through AddOrigen
 * and then UpdateOrigen. verifyGridLayout restores a grid layout saved per satellite and origin,
 * ToCurrency turns amounts into signed local-currency values, and habilitaControles switches the
 * controls for each search mode.
 */
namespace AuditaNETFenreVik.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
    using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
    using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
    using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
    using LORVAVEX.MINETRA.WinForms.Common;
    using LORVAVEX.MINETRA.WinForms.Common.Classes;
    using LORVAVEX.PROCNASA.Controls;

    public partial class xANC110612 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        /// <summary>
        /// These lists start as null and are not filled by any code shown here, so a null check is
        /// needed before using them.
        /// </summary>
        private List<LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects.CLS_gMaestraInfo> m_gMaestraList = null;
        private List<LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects.CLS_gMaestraInfo> m_gMaestraVigeList = null;
        private List<LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects.CLS_gMaestraInfo> m_gMaestraCancList = null;
        /// <summary>
        /// Assigned by LoadSettingsSatellite from the satellite's AgrupacionesBAL, with a null
        /// result replaced by an empty list.
        /// </summary>
        private List<LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects.CLS_AgrupacionesInfo> AgrupacionesList = null;
        private List<LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects.CLS_gMaestraInfo> m_gMaestraListFinal = null;

        GridCheckBoxRowSelector TempGridCheckMarkSelection;
        private List<string> columnasNuevas = new List<string>();
        DataTable dtFacturasImpuestos;
        DataTable dtNombresImpuestos;
        CLS_ReportBAL ReportBAL = new CLS_ReportBAL();

        //Booleanas
        public bool m_IsCancelledVisible { get; set; }
        public bool ExisteConexion;//Bandera para Saber Si Se retrendra Desde Base Detach
        public bool BaseVacia;
        //Datos SAT
        public List<OrigenStruct> OrigenesConsultados { get; set; }
        CLS_ReportInfo ReportInfo;
        DateTime LastDateInit;
        DateTime LastDateEnd;

        public xANC110012.SatelliteType CurrentSatellite { get; set; }
        public xANC110012.GeneralSettings CurrentSettings { get; set; }

        /// <summary>
        /// Defaults to Clientes and is changed only when verifyGridLayout recognises one of the
        /// three origin names.
        /// </summary>
        public string OrigenSeleccionado = "Clientes".Trim();//PARAMETROS PARA CONSULTAR
        //VALORES PARAMETROS FIJOS
        private string[] MonedasList = new string[] { "MXN", "PESOS" };

        LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundCallBack callback;
        LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundCallBack callback2;
        public int SesionId { get; set; }
        string fechainicial;
        string fechafinal;
        string[] ListaValores;
        /// <summary>
        /// Stays 0 until LoadSettingsSatellite sets 98 for Guardata or 99 for AuditaNET, and keeps
        /// 0 for any other satellite.
        /// </summary>
        private int BookId = 0;
        /// <summary>
        /// Holds both the CRLF and the LF line-break forms.
        /// </summary>
        string[] stringSeparators = new string[] { "\r\n", "\n" };
        string valores = "";
        int sum = 0;
        string[] _RFCs2;
        private int DataSetCounter = 0;
        private CTRL_LoadingSplash LoadingSplash;
        public string stringConexionSINF { get; set; }


        public xANC110612()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Carga de configuraciones para satélites
        /// </summary>
        private void LoadSettingsSatellite()
        {
            // For Guardata, the AC buttons are hidden first and shown again only if the Facturak
            // assembly is installed, so they stay hidden whenever that assembly is missing.
            if (CurrentSatellite == xANC110012.SatelliteType.Guardata)
            {
                VerACBarButtonItem.Visibility = BarItemVisibility.Never;
                DescargarACBarButtonItem.Visibility = BarItemVisibility.Never;

                CLS_GeneralConfigInfo conf = new CLS_GeneralConfigBAL().GetGeneralConfig();

                // An empty or null IDProyEspirit becomes "0", so IdEspirit is never empty; the
                // report names and BAL instances chosen here are what mark Guardata apart from the
                // AuditaNET branch below.
                CurrentSettings = new xANC110012.GeneralSettings()//Llenado Informacion CLIENTE
                {
                    SatelliteName = "GUARDATA",
                    IdEspirit = (string.IsNullOrEmpty(conf.IDProyEspirit) == true) ? "0" : conf.IDProyEspirit,
                    OutputNameFormat = conf.ExportNameFormat,
                    ImportEspirit = conf.ImportarEspirit,
                    ReportNamegComprobante = "GetComprobantes",
                    ReportNamegRecibos = "GetRecibos",
                    ShowTaxes = conf.MostrarImpuestos,
                    ShowTaxesDetail = conf.MostrarImpuestosDet,
                    ShowTaxesSum = conf.MostrarImpuestosSum,
                    FieldsMaestra = new CLS_gMaestraInfo.FieldNames(),//clases para cada satelite
                    GruposBAL = new CLS_GruposComprobantesBAL(),
                    GruposNombresBAL = new CLS_GruposNombresBAL(),
                    m_gMaestraBAL = new CLS_gMaestraBAL(),
                    AgrupacionesBAL = new CLS_AgrupacionesBAL(),
                    ComprobanteBAL = new CLS_gComprobanteBAL(),
                    ReciboBAL = new CLS_ReciboBAL(),
                    TipoMigracion = conf.TipoMigracion
                };

                BookId = 98;
                //Correción carga de agrupaciones
                AgrupacionesList = CurrentSettings.AgrupacionesBAL.GetEntityObjects();
                // GetEntityObjects may return null, and an empty list is put in its place so that
                // later code can iterate AgrupacionesList without checking.
                if (AgrupacionesList == null)
                    AgrupacionesList = new List<CLS_AgrupacionesInfo>();

                #region Carga de configuración SAT dependiendo si tiene activado el Add-On Facturak
                List<string> Satelites = CLS_AppExtAssemblyBookConfig.GetInstalledAssemblies(LORVAVEX.PROCNASA.GLOBAL.CONFIG);
                //busca el paquete que contiene los datos de SAT.
                foreach (string sat in Satelites)
                {
                    // Matching is exact and case-sensitive, and finding "Facturak" more than once
                    // just sets the same visibility again.
                    if (sat == "Facturak")
                    {
                        //AuditaNET tiene activo facturak, muestra el panel para agregar ar
                        VerACBarButtonItem.Visibility = BarItemVisibility.Always;
                        DescargarACBarButtonItem.Visibility = BarItemVisibility.Always;
                    }
                }
                #endregion
            }

            if (CurrentSatellite == xANC110012.SatelliteType.AuditaNET)
            {
                // Appends " SAT" to the current title, so calling this method twice would add the
                // suffix twice.
                this.Text = string.Format("{0} {1}", this.Text, "SAT");
                CancelarbarButtonItem.Visibility = BarItemVisibility.Never;
                DesmarcarPolizaBarButtonItem.Visibility = BarItemVisibility.Never;

                VerACBarButtonItem.Visibility = BarItemVisibility.Never;
                DescargarACBarButtonItem.Visibility = BarItemVisibility.Never;

                // AuditaNET reads its own configuration type and builds SAT-specific BALs and
                // field names, but the result goes into the same GeneralSettings shape, so callers
                // don't need to know which satellite is active.
                LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.CLS_GeneralConfig_Info conf = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_GeneralConfig_BAL().GetGeneralConfigInfo();

                CurrentSettings = new xANC110012.GeneralSettings()
                {
                    SatelliteName = "AUDITANET",//Nombra modulo Auditanet
                    IdEspirit = (string.IsNullOrEmpty(conf.IDProyEspirit) == true) ? "0" : conf.IDProyEspirit,
                    OutputNameFormat = conf.FormatOutputName,
                    ImportEspirit = conf.ImportarEspirit,
                    ReportNamegComprobante = "GetComprobantesSAT",
                    ReportNamegRecibos = "GetRecibosSAT",
                    //tambien se añadieron variables en base de datos de con las opciones de impuestos
                    ShowTaxes = conf.MostrarImpuestos,
                    ShowTaxesDetail = conf.MostrarImpuestosDet,
                    ShowTaxesSum = conf.MostrarImpuestosSum,
                    FieldsMaestra = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.CLS_gMaestraSATFieldNames(),
                    GruposBAL = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_GruposComprobantesSAT_BAL(),
                    GruposNombresBAL = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_GruposNombresSAT_BAL(),
                    m_gMaestraBAL = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_gMaestraSAT_BAL(),
                    AgrupacionesBAL = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_AgrupacionesSAT_BAL(),
                    ComprobanteBAL = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_gComproanteSAT_BAL(),
                    ReciboBAL = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_ReciboSAT_BAL(),
                    TipoMigracion = conf.TipoMigracion
                };
                BookId = 99;//Id del aboock en base de datos.
                //Correción carga de agrupaciones
                AgrupacionesList = CurrentSettings.AgrupacionesBAL.GetEntityObjects();
                if (AgrupacionesList == null)
                    AgrupacionesList = new List<CLS_AgrupacionesInfo>();
            }

        }
        /// <summary>
        /// Cargar fecha Actual
        /// </summary>
        private void loadActualDate()
        {
            // The start date is the first day of the current month and the end date is now, so on
            // 15 March the range runs from 1 March to 15 March.
            FechaInicialDateEdit.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            FechaFinalDateEdit.DateTime = DateTime.Now;
            bEnableEvents = true;
            bEnableEvents = false;
        }
        /// <summary>
        /// Recargar Datos
        /// </summary>
        private void reloadData()
        {
            // bEnableEvents is true while the load handler runs again and the search button is
            // clicked in code, and it is reset to false once both finish.
            bEnableEvents = true;
            xANC110612_Load(this, new EventArgs());
            SearchSimpleButton.PerformClick();
            bEnableEvents = false;
        }



        /// <summary>
        /// Only the three exact origin names are handled; any other value leaves OrigenSeleccionado
        /// and the layout unchanged, although columns are still best-fitted.
        /// </summary>
        private void verifyGridLayout(string origen)
        {
            // Any exception, including a failed layout restore, is caught and dropped, so the grid
            // keeps whatever layout it had.
            try
            {
                CLS_xtraGridControl TmpGridClass = new CLS_xtraGridControl();

                if (string.Equals(origen, "Recibos de Nómina".Trim()))
                {
                    OrigenSeleccionado = "Recibos de Nómina".Trim();
                    TmpGridClass.RestoreDevexpressLayout(GetNameLayout("Recibos de Nómina"), ImportGrid1View);
                }
                else
                {
                    if (string.Equals(origen, "Clientes".Trim()))
                    {
                        OrigenSeleccionado = "Clientes".Trim();
                        TmpGridClass.RestoreDevexpressLayout(GetNameLayout("Clientes"), ImportGrid1View);
                    }
                    else
                    {
                        if (string.Equals(origen, "Proveedores".Trim()))
                        {
                            OrigenSeleccionado = "Proveedores".Trim();
                            TmpGridClass.RestoreDevexpressLayout(GetNameLayout("Proveedores"), ImportGrid1View);
                        }
                    }
                }
                ImportGrid1View.BestFitColumns();//DE ACORDE AL TAMAÑO DEL GRID
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds a list such as "'Clientes','Recibos de Nómina'", with a comma only before the
        /// second and later entries, and appends to any text the label already holds.
        /// </summary>
        private void LoadUserPermissions()
        {
            try
            {
                CLS_PermissionBAL PermissionBAL = new CLS_PermissionBAL();

                if (CurrentSatellite == xANC110012.SatelliteType.AuditaNET)
                {
                    var PermiAudita = PermissionBAL.GetUserPermissionsOverAuditaNet();

                    if (PermiAudita != null)
                    {
                        // AuditaNET permissions use indexes 0 to 2 for the three origins, while
                        // Guardata below uses 2 to 4 and index 1 for SAT validation, so the index
                        // meanings depend on the satellite.
                        if (PermiAudita[0])
                            OrigenlabelControl.Text += (OrigenlabelControl.Text != string.Empty) ? ",'Clientes'" : "'Clientes'";//Opcion para los clientes
                        if (PermiAudita[1])
                            OrigenlabelControl.Text += (OrigenlabelControl.Text != string.Empty) ? ",'Proveedores'" : "'Proveedores'";
                        if (PermiAudita[2])
                            OrigenlabelControl.Text += (OrigenlabelControl.Text != string.Empty) ? ",'Recibos de Nómina'" : "'Recibos de Nómina'";

                    }
                }


                if (CurrentSatellite == xANC110012.SatelliteType.Guardata)
                {
                    var PermiGuarda = PermissionBAL.GetUserPermissionsOverGuardata();

                    if (PermiGuarda != null)
                    {
                        //Permiso para la validacion del Sat
                        ValidarVsSATBarButtonItem.Enabled = PermiGuarda[1];

                        if (PermiGuarda[2])
                            OrigenlabelControl.Text += (OrigenlabelControl.Text != string.Empty) ? ",'Clientes'" : "'Clientes'";//Opcion para los clientes
                        if (PermiGuarda[3])
                            OrigenlabelControl.Text += (OrigenlabelControl.Text != string.Empty) ? ",'Proveedores'" : "'Proveedores'";
                        if (PermiGuarda[4])
                            OrigenlabelControl.Text += (OrigenlabelControl.Text != string.Empty) ? ",'Recibos de Nómina'" : "'Recibos de Nómina'";



                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a permission array shorter than the indexes read, is shown
                // in a message box instead of stopping the form.
                MessageBox.Show(string.Format("LoadUserPermissions: {0}", ex.Message));
            }

        }
        /// <summary>
        /// Patterns are tried in order: the origin with a trailing comma, then with a leading
        /// comma, then alone, so the remaining list stays well formed. For example, removing
        /// Clientes from "'Clientes','Proveedores'" leaves "'Proveedores'". Only the first pattern
        /// found is replaced, together with every occurrence of that pattern.
        /// </summary>
        private string RemoveOrigen(string origenes, string origen)
        {
            if (origenes.Contains(string.Format("'{0}',", origen)))
                return origenes.Replace(string.Format("'{0}',", origen), string.Empty);

            if (origenes.Contains(string.Format(",'{0}'", origen)))
                return origenes.Replace(string.Format(",'{0}'", origen), string.Empty);

            if (origenes.Contains(string.Format("'{0}'", origen)))
                return origenes.Replace(string.Format("'{0}'", origen), string.Empty);

            return origenes;
        }
        private void AddOrigen(string origen)//Parámetros para consultar
        {
            // Duplicates are checked by Nombre only, and a new origin always starts with
            // Consultado false.
            if (!OrigenesConsultados.Exists(x => x.Nombre == origen))
                OrigenesConsultados.Add(new OrigenStruct() { Nombre = origen, Consultado = false });
        }
        private void UpdateOrigen(string origen)
        {
            // OrigenStruct is a value type, so temp is a copy; changing it does not change the
            // list, which is why the entry is removed and the copy added back. If the origin is
            // missing, Find returns a default struct and the origin is still added, marked as
            // queried.
            OrigenStruct temp = OrigenesConsultados.Find(x => x.Nombre == origen);
            temp.Nombre = origen;
            temp.Consultado = true;

            OrigenesConsultados.RemoveAll(x => x.Nombre == origen);
            OrigenesConsultados.Add(temp);
        }
        private string GetNameLayout(string Origen)
        {
            // The key combines the form name with the satellite's numeric value and the origin,
            // for example "1_Clientes" for a satellite whose value is 1, so each satellite and
            // origin keeps its own layout.
            return CLS_xtraGridControl.GetLayoutName(this.Name, string.Format("{0}_{1}", (int)CurrentSatellite, Origen));
        }
        private string GetPathFileLayout(string Origen)
        {
            // Gives the file path under the application's Temp folder as "v" plus the layout name
            // plus ".xml".
            return System.IO.Path.Combine(Application.StartupPath, "Temp",
                    string.Format("v{0}.xml", GetNameLayout(Origen)));
        }
        private double ToCurrency(double _value, LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects.CLS_gMaestraInfo _gInfo)
        {
            // Amounts already converted to MXN come back unchanged, with no rate and no sign
            // applied.
            if (_gInfo.SeConvirtioMXN)
                return _value;

            // The rate is kept only if it is not 0, 1, 10, 100 or 1000 and the currency is null or
            // not MXN or PESOS; otherwise it becomes 1. The new rate is written back into _gInfo,
            // so the caller's object is changed.
            _gInfo.TipoDeCambio = (_gInfo.TipoDeCambio != 0 && _gInfo.TipoDeCambio != 1 && _gInfo.TipoDeCambio != 10 && _gInfo.TipoDeCambio != 100 && _gInfo.TipoDeCambio != 1000 && (_gInfo.Moneda == null || MonedasList.Contains(_gInfo.Moneda.Trim().ToUpper()) != true)) ? _gInfo.TipoDeCambio :

                1;

            //se me hizo necesario añadir Recibos de Nomina para que su tipo de comprobante NO sea vacío, yo estaba tomando como valores validos ingreso, nomina y egreso, y fijaba el uno, ya que se consideraba un ingreso.
            if ((string.Equals(_gInfo.Origen.Trim(), "Clientes".Trim()) && string.Equals(_gInfo.TipoComprobante, "ingreso")) || ((string.Equals(_gInfo.Origen.Trim(), "Proveedores".Trim()) && string.Equals(_gInfo.TipoComprobante, "egreso"))))
                _value *= _gInfo.TipoDeCambio;
            else
            {
                // A Nómina egreso is always negated. For other cases that are not a Clientes
                // ingreso or a Proveedores egreso, a negative amount keeps its sign and a zero or
                // positive amount is made negative: 100 at a rate of 20 gives -2000, and -100 also
                // gives -2000.
                if (string.Compare(_gInfo.Origen.Trim(), "Recibos de Nómina".Trim(), true) == 0 && string.Compare(_gInfo.TipoComprobante, "egreso", true) == 0)
                    _value = _value * _gInfo.TipoDeCambio * -1;
                else
                    _value = ((_value < 0) ? (_value * _gInfo.TipoDeCambio) : (_value * _gInfo.TipoDeCambio * -1));
            }

            return _value;
        }
        private void habilitaControles()
        {
            // The mode text is upper-cased before matching, so case does not matter; any text
            // other than the three modes leaves every control as it was.
            switch (BusquedaPorcomboBoxEdit.Text.ToUpper())
            {
                case "UUID":
                    UsarRangoFechascheckBox.Visible = false;
                    FechaInicialDateEdit.Visible = false;
                    LabelControl1.Visible = false;
                    FechaFinalDateEdit.Visible = false;
                    LabelControl2.Visible = false;
                    panelControl1.Enabled = true;
                    labelControl3.Text = "Buscar: UUID´S";
                    splitContainerControl1.Collapsed = false;
                    break;
                case "POR RANGO DE FECHAS":
                    // A date-range search turns off the panel and collapses the split container,
                    // because no UUID or RFC list is entered in this mode.
                    panelControl1.Enabled = false;
                    UsarRangoFechascheckBox.Visible = false;
                    FechaInicialDateEdit.Visible = true;
                    LabelControl1.Visible = true;
                    FechaFinalDateEdit.Visible = true;
                    LabelControl2.Visible = true;
                    labelControl3.Text = "Buscar: Fechas";
                    splitContainerControl1.Collapsed = true;
                    break;
                case "RFC":
                    panelControl1.Enabled = true;
                    UsarRangoFechascheckBox.Visible = true;
                    // In RFC mode the date controls follow the checkbox, so this case has to be
                    // evaluated again whenever that checkbox changes.
                    if (UsarRangoFechascheckBox.Checked)
                    {
                        FechaInicialDateEdit.Visible = true;
                        LabelControl1.Visible = true;
                        FechaFinalDateEdit.Visible = true;
                        LabelControl2.Visible = true;
                    }
                    else
                    {
                        FechaInicialDateEdit.Visible = false;
                        LabelControl1.Visible = false;
                        FechaFinalDateEdit.Visible = false;
                        LabelControl2.Visible = false;
                    }
                    labelControl3.Text = "Buscar: RFC";
                    splitContainerControl1.Collapsed = false;
                    break;

                default:
                    break;
            }
        }

        #region Estructura
        /// <summary>
        /// A mutable value type kept in a List, so its fields cannot be updated in place through
        /// the list; UpdateOrigen replaces the whole entry instead.
        /// </summary>
        public struct OrigenStruct
        {
            public string Nombre { get; set; }
            public bool Consultado { get; set; }
        }
        #endregion
    }
}
