/*
 * Ribbon button handlers for a grid of vouchers. Each handler reads the rows checked in
 * TempGridCheckMarkSelection and acts on them: it opens a dialog, calls the m_gMaestraBAL business
 * layer, or queries the SAT status. Afterwards it clears the selection or reruns the search. Most
 * handlers share bEnableEvents as a guard: they check it, set it false, do the work and restore it
 * to true in finally. Handlers that rerun the search set it true just before the click so the
 * search handler's own guard lets it through. The SAT check turns each stored XML into a DataSet,
 * and Relations_CollectionChanged renames the inferred tables as it goes.
 */
namespace AuditaNETFenreVik.Forms
{
    #region Using Directives

    using LORVAVEX.MINETRA.WinForms;
    using LORVAVEX.MINETRA.WinForms.Common;
    using DevExpress.XtraEditors;
    using LORVAVEX.MINETRA.Core.Globales;
    using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
    using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
    using AuditaNETFenreVik.Forms.Clasificaciones;
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Data;
    using DevExpress.XtraSplashScreen;

    #endregion
    
    public partial class xANC110612 : eBookGeneralRibbonForm
    {
        #region Methods

        #region Event Handler

        /// <summary>
        /// Collects the checked rows and hands them, with CurrentSettings, to the xANC140010
        /// dialog. The selection is cleared once the dialog closes, and the grid is not reloaded
        /// here.
        /// </summary>
        private void AgrupacionBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A click that arrives while another guarded handler is running (flag false) is
            // ignored without a message.
            if (bEnableEvents)
            {
                // Inside this branch the flag is true, so the negation always sets it to false.
                bEnableEvents = !bEnableEvents;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // With nothing checked the handler does nothing and shows no message.
                    if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount > 0)
                    {
                        List<CLS_gMaestraInfo> gMaestraInfoList = new List<CLS_gMaestraInfo>();
                        // The as cast gives null for a row of another type, and that null is still
                        // added, so Count always equals SelectedCount.
                        for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
                            gMaestraInfoList.Add(TempGridCheckMarkSelection.GetSelectedRow(i) as CLS_gMaestraInfo);
                        if (gMaestraInfoList.Count > 0)
                        {
                            // The using block disposes the modal dialog as soon as ShowDialog
                            // returns.
                            using (xANC140010 frm = new xANC140010())
                            {
                                frm.gMaestraInfoList = gMaestraInfoList; frm.CurrentSettings = CurrentSettings;
                                frm.ShowDialog();
                            }
                            TempGridCheckMarkSelection.ClearSelection();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is shown with its stack trace, and finally still restores the
                    // flag and the cursor.
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally { bEnableEvents = true; this.Cursor = Cursors.Default; }
            }
        }

        /// <summary>
        /// Moves the checked vouchers to another fiscal year. A No answer to the confirmation
        /// leaves everything untouched, including the selection. The dialog gets the list, the
        /// m_gMaestraBAL instance and CurrentSatellite.
        /// </summary>
        private void CambiarañoBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = !bEnableEvents;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount > 0)
                    {
                        if (MessageBox.Show("Confirma que desea mover los registros seleccionados a otro ejercicio?", "Información",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            List<CLS_gMaestraInfo> gMaestraInfoList = new List<CLS_gMaestraInfo>();
                            for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
                                gMaestraInfoList.Add(TempGridCheckMarkSelection.GetSelectedRow(i) as CLS_gMaestraInfo);
                            if (gMaestraInfoList.Count > 0)
                            {
                                using (xANC150010 frm = new xANC150010())
                                {
                                    frm.gMaestraInfoList = gMaestraInfoList; frm.gMaestraBal = CurrentSettings.m_gMaestraBAL; frm.CurrentSatellite = CurrentSatellite;
                                    frm.ShowDialog();
                                }
                                // The grid is reloaded whatever the dialog returned, because its
                                // DialogResult is never read.
                                reloadData();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally { bEnableEvents = true; this.Cursor = Cursors.Default; }
            }
        }

        /// <summary>
        /// Toggles the preview rows of ImportGrid1View. It has no bEnableEvents guard, so it works
        /// even while a guarded handler is busy.
        /// </summary>
        private void ShowInfobarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ImportGrid1View.OptionsView.ShowPreview)
            {
                ImportGrid1View.OptionsView.ShowPreview = false;
            }
            else
            {
                ImportGrid1View.OptionsView.ShowPreview = true;
            }
        }

        /// <summary>
        /// Needs at least one checked row and does nothing when IsSelectedAll is true, so checking
        /// every row disables cancelling.
        /// </summary>
        private void CancelarbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = !bEnableEvents;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount > 0 && !TempGridCheckMarkSelection.IsSelectedAll)
                    {
                        if (MessageBox.Show("Confirma que desea cancelar los documentos seleccionados?", "Información",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            // Rows are saved one at a time. If an exception occurs midway, the
                            // earlier rows stay saved and the later ones are untouched. A row
                            // whose save returns false keeps the in-memory Cancelled flag but gets
                            // no log entry.
                            for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
                            {
                                CLS_gMaestraInfo gMaestraInfo = TempGridCheckMarkSelection.GetSelectedRow(i) as CLS_gMaestraInfo;
                                if (gMaestraInfo != null)
                                {
                                    // The status fields are set before CancelOnSatellite so that
                                    // the save receives them.
                                    gMaestraInfo.Cancelado = true;
                                    gMaestraInfo.Informacion = "Cancelado";
                                    gMaestraInfo.FechaCambioEstatus = DateTime.Now;
                                    // Only a successful save is logged. The log name is Serie plus
                                    // Folio plus ".xml", so Serie "A" with Folio "15" gives
                                    // "A15.xml".
                                    if (CurrentSettings.m_gMaestraBAL.CancelOnSatellite(gMaestraInfo, CurrentSettings.FieldsMaestra))
                                    {
                                        if (CurrentSatellite == xANC110012.SatelliteType.AuditaNET)
                                            CLS_BitacoraBAL.PushBitacora("Canceladas", string.Format("{0}{1}.xml", gMaestraInfo.Serie, gMaestraInfo.Folio), string.Empty,
                                                0, "Cancelada OK", gMaestraInfo.Origen, string.Empty);
                                        else
                                            CLS_BitacoraBAL.PushBitacora("Canceladas", string.Format("{0}{1}.xml", gMaestraInfo.Serie, gMaestraInfo.Folio), string.Empty,
                                                0, "Cancelada OK", gMaestraInfo.Origen, string.Empty);
                                    }
                                }
                            }
                            // The flag is set true so the search handler's own guard lets the
                            // click through. It is then set false again, and finally restores it
                            // to true.
                            bEnableEvents = true;
                            SearchSimpleButton.PerformClick();
                            bEnableEvents = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Infromación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally { bEnableEvents = true; this.Cursor = Cursors.Default; }
            }
        }

        /// <summary>
        /// Toggles m_IsCancelledVisible and the caption, then shows the wait form, which finally
        /// closes again right away. It has no bEnableEvents guard.
        /// </summary>
        private void ShowCancelledbarButtonItem_ItemClick_OLD(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (m_IsCancelledVisible)
                {
                    m_IsCancelledVisible = false;
                    ShowCancelledbarButtonItem.Caption = "Mostrar canceladas";
                }
                else
                {
                    m_IsCancelledVisible = true;
                    ShowCancelledbarButtonItem.Caption = "Ocultar canceladas";
                }
                this.Cursor = Cursors.WaitCursor;
                if (!splashScreenManager1.IsSplashFormVisible) splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormDescription("Obteniendo el resumen mensual...");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Toggles the cancelled filter and then runs the search directly. The flag is set back to
        /// true before the call so the search's guard lets it run.
        /// </summary>
        private void ShowCancelledbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {
                    m_IsCancelledVisible = !m_IsCancelledVisible;
                    // The caption names the next action. While cancelled vouchers are shown it
                    // reads "Ocultar canceladas", otherwise "Mostrar canceladas".
                    ShowCancelledbarButtonItem.Caption = (m_IsCancelledVisible ? "Ocultar" : "Mostrar") + " canceladas";
                    bEnableEvents = true;
                    SearchSimpleButton_Click(sender, e);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    // Closes any wait form the search may have left open.
                    if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                    this.Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Runs while DataSet.ReadXml infers nested tables and adds relations. Each new relation
        /// and its child table get DataSetCounter appended, and then the counter goes up. With the
        /// counter at 0, a child table "X" becomes "X0", and the next relation gets suffix 1, so
        /// names stay distinct within one read.
        /// </summary>
        private void Relations_CollectionChanged(object sender, EventArgs e)
        {
            // The handler is declared with EventArgs, so it casts back to
            // CollectionChangeEventArgs to reach the added element.
            System.ComponentModel.CollectionChangeEventArgs newItem = (System.ComponentModel.CollectionChangeEventArgs)e;

            DataRelation dr = (DataRelation)newItem.Element;

            dr.ChildTable.TableName = dr.ChildTable.TableName + DataSetCounter.ToString();

            dr.RelationName = dr.RelationName + DataSetCounter.ToString();

            DataSetCounter++;
        }
        /// <summary>
        /// Compares each checked voucher's cancelled flag with its status at SAT and writes back
        /// any difference. There is no entry guard, but finally always sets bEnableEvents to true
        /// and reruns the search, so the grid shows the new statuses.
        /// </summary>
        private void ValidarVsSATBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // These three counters feed the summary message shown at the end.
                int CantidadCanceladosSAT = 0,
                    CantidadCanceladosSistema =0,
                    CantidadNoEncontradosSAT = 0;

                // An empty selection is reported through the catch. finally still clears the
                // selection and reruns the search.
                if (TempGridCheckMarkSelection.SelectedCount == 0)
                    throw new Exception("No se ha seleccionado ningún comprobante para validar.");

                CLS_ComprobanteBAL objComprobanteBAL = new CLS_ComprobanteBAL();
                for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
                {
                    // The wait form is opened lazily inside the loop and shows, for example,
                    // "Validando 2 de 5". DoEvents lets it repaint between the blocking calls.
                    if (!splashScreenManager1.IsSplashFormVisible) splashScreenManager1.ShowWaitForm();
                    splashScreenManager1.SetWaitFormDescription(string.Format("Validando {0} de {1}", (i + 1).ToString(), TempGridCheckMarkSelection.SelectedCount.ToString()));
                    Application.DoEvents();
                    CLS_gMaestraInfo m_gMaestraInfo = TempGridCheckMarkSelection.GetSelectedRow(i) as CLS_gMaestraInfo;
                    // A row that does not cast to CLS_gMaestraInfo takes the else branch and is
                    // counted nowhere.
                    if (m_gMaestraInfo != null)
                    {
                        //Consultar si el Comprobante esta Cancelado en nuestra BDD
                        if (m_gMaestraInfo.Cancelado)
                            CantidadCanceladosSistema++;
                        //GetXML
                        m_gMaestraInfo.XML = CurrentSettings.m_gMaestraBAL.GetXML(m_gMaestraInfo.ID);
                        // A voucher with no stored XML is skipped for the SAT check. It only
                        // counts as cancelled in the system if its flag is already set.
                        if (!string.IsNullOrEmpty(m_gMaestraInfo.XML))
                        {
                            //Consultar si el Comprobante esta Cancelado en el SAT
                            bool boolEstatusVigente = true;
                            System.Xml.XmlDocument xmlOrigen = new System.Xml.XmlDocument();

                            DataSet dtscomprobantesusoprivado = new DataSet();

                            // Malformed XML throws here, which ends the whole loop in the catch,
                            // so no summary is shown.
                            xmlOrigen.LoadXml(m_gMaestraInfo.XML);
                            System.Xml.XmlReader xreader;
                            System.Xml.XmlNode comprobanteAddendaNode;

                            CLS_IoXMLBAL objIoXMLBAL = new CLS_IoXMLBAL();
                            System.Xml.XmlNode addendaNode = objIoXMLBAL.GetAddendaNode(xmlOrigen.InnerXml);

                            // When an addenda exists, it is removed from its parent, and the
                            // reader starts at that parent node instead of the document. The
                            // DataSet is then inferred from the voucher element without the
                            // addenda.
                            if (addendaNode != null)
                            {
                                comprobanteAddendaNode = addendaNode.ParentNode;
                                System.Xml.XmlDocument constanciaOriginal = comprobanteAddendaNode.OwnerDocument;
                                comprobanteAddendaNode.RemoveChild(addendaNode);
                                System.IO.StringWriter sw = new System.IO.StringWriter();
                                System.Xml.XmlTextWriter xw = new System.Xml.XmlTextWriter(sw);
                                constanciaOriginal.WriteTo(xw);
                                xreader = new System.Xml.XmlNodeReader(comprobanteAddendaNode);
                            }
                            else
                            {
                                xreader = new System.Xml.XmlNodeReader(xmlOrigen);
                            }

                            // The counter is reset for each voucher, so suffixes start at 0 in
                            // every new DataSet. The handler is attached before ReadXml so that
                            // the renames happen during inference.
                            DataSetCounter = 0;
                            dtscomprobantesusoprivado.Relations.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(Relations_CollectionChanged);
                            dtscomprobantesusoprivado.ReadXml(xreader);

                            // The first inferred table holds the root element. Its first row must
                            // have a "total" column in a form the current culture parses;
                            // otherwise the exception aborts the remaining rows.
                            DataTable dtComprobante = dtscomprobantesusoprivado.Tables[0];
                            double total = Convert.ToDouble(dtComprobante.Rows[0]["total"].ToString());
                            // Only "VIGENTE" and "CANCELADO" are treated as answers. Any other
                            // status counts as not found and leaves the record unchanged.
                            string m_strEstatusSAT = objComprobanteBAL.EstatusAnteSAT(m_gMaestraInfo.RFCEmisor, m_gMaestraInfo.RFCReceptor, total, m_gMaestraInfo.uuid);
                            if (m_strEstatusSAT != "VIGENTE" && m_strEstatusSAT != "CANCELADO")
                                CantidadNoEncontradosSAT++;
                            if (m_strEstatusSAT == "VIGENTE" || m_strEstatusSAT == "CANCELADO")
                            {
                                boolEstatusVigente = m_strEstatusSAT == "VIGENTE" ? true : false;
                                if (!boolEstatusVigente)
                                    CantidadCanceladosSAT++;
                                // The record is written only when the stored flag disagrees with
                                // SAT. For example, stored false with SAT "CANCELADO" becomes true
                                // with Informacion "Cancelado". Stored true with SAT "VIGENTE"
                                // becomes false with "Documento Válido".
                                if (m_gMaestraInfo.Cancelado != !boolEstatusVigente)
                                {
                                    m_gMaestraInfo.Cancelado = !boolEstatusVigente;
                                    m_gMaestraInfo.Informacion = boolEstatusVigente ? "Documento Válido" : "Cancelado";
                                    // A failed save shows nothing; only a successful one updates
                                    // the wait form text.
                                    if (CurrentSettings.m_gMaestraBAL.CancelOnSatellite(m_gMaestraInfo, CurrentSettings.FieldsMaestra))
                                    {
                                        splashScreenManager1.SetWaitFormDescription(string.Format("Guardando Estatus de Factura {0} de {1}", (i + 1).ToString(), TempGridCheckMarkSelection.SelectedCount.ToString()));
                                        Application.DoEvents();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        splashScreenManager1.SetWaitFormDescription(string.Format("No se encontró Factura {0} de {1}", (i + 1).ToString(), TempGridCheckMarkSelection.SelectedCount.ToString()));
                        Application.DoEvents();
                    }
                }
                // The wait form is closed before the summary message box appears.
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                // The summary is built by repeated string.Format calls, each appending one more
                // line to strMsg.
                string strMsg = string.Format("El proceso de validación ha finalizado, se encontraron: {0}", Environment.NewLine);
                strMsg = string.Format("{0}{1} comprobantes cancelados en SAT.{2}", strMsg, CantidadCanceladosSAT, Environment.NewLine);
                strMsg = string.Format("{0}{1} comprobantes cancelados en el Sistema.{2}", strMsg, CantidadCanceladosSistema, Environment.NewLine);
                strMsg = string.Format("{0}{1} comprobantes NO encontrados en el SAT.{2}{2}", strMsg, CantidadNoEncontradosSAT, Environment.NewLine);
                strMsg = string.Format("{0}Los comprobantes han sido actualizados en base a la información del SAT, de la siguiente manera: {1}", strMsg, Environment.NewLine);
                strMsg = string.Format("{0}{1} comprobantes cancelados en SAT.{2}", strMsg, CantidadCanceladosSAT, Environment.NewLine);
                strMsg = string.Format("{0}{1} comprobantes cancelados en el Sistema.{2}", strMsg, CantidadCanceladosSAT, Environment.NewLine);
                MessageBox.Show(strMsg, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, this one shows only the message, without the stack
                // trace.
                MessageBox.Show(ex.Message, "Informacion ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // These cleanup steps run after success and after any error alike.
                TempGridCheckMarkSelection.ClearSelection();
                SetProgramMessage(string.Empty);
                bEnableEvents = true;
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                SearchbarButtonItem.PerformClick();
            }
        }

        /// <summary>
        /// Collects the IDs of the checked rows as strings, skipping rows that do not cast, and
        /// passes them to DesmarcarPoliza in a single call. The selection is then cleared, but the
        /// grid is not reloaded.
        /// </summary>
        private void DesmarcarPolizaBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount > 0)
                    {
                        List<string> gMstrIDstr = new List<string>();
                        for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
                        {
                            CLS_gMaestraInfo gMaestraInfo = TempGridCheckMarkSelection.GetSelectedRow(i) as CLS_gMaestraInfo;
                            if (gMaestraInfo != null)
                                gMstrIDstr.Add(gMaestraInfo.ID.ToString());
                        }
                        CurrentSettings.m_gMaestraBAL.DesmarcarPoliza(gMstrIDstr);
                        TempGridCheckMarkSelection.ClearSelection();
                    }
                }
                catch (Exception ex)
                {
                    // The message is prefixed with the handler name and uses the default caption
                    // and icon.
                    MessageBox.Show(string.Format("DesmarcarPolizaBarButtonItem_ItemClick: {0}", ex.Message));
                }
                finally { SetProgramMessage(""); this.Cursor = Cursors.Default; bEnableEvents = true; }
            }
        }
        
        /// <summary>
        /// Opens the xANC290010 dialog with CurrentSatellite and CurrentSettings. It needs no
        /// selection and does not change the cursor.
        /// </summary>
        private void VerGruposBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {
                    AuditaNETFenreVik.Forms.Grupos.xANC290010 frm = new AuditaNETFenreVik.Forms.Grupos.xANC290010();
                    frm.CurrentSatellite = CurrentSatellite;
                    frm.CurrentSettings = CurrentSettings;
                    frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("VerGruposBarButtonItem_ItemClick: {0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally { bEnableEvents = true; }
            }
        }
        /// <summary>
        /// The guard check sits inside the try, so finally resets bEnableEvents and the cursor even
        /// for a click the guard skipped.
        /// </summary>
        private void CrearGrupoBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    this.Cursor = Cursors.WaitCursor;
                    // A null selection and an empty one both throw the same message, which the
                    // catch then shows.
                    if (TempGridCheckMarkSelection == null)
                        throw new Exception("Debe seleccionar al menos un Comprobante para hacer el Grupo.");
                    if (TempGridCheckMarkSelection.SelectedCount <= 0)
                        throw new Exception("Debe seleccionar al menos un Comprobante para hacer el Grupo.");
                    //Jalar toda la seleccion.
                    List<CLS_gMaestraInfo> gMaestraList = new List<CLS_gMaestraInfo>();
                    // The as cast adds null for rows of another type, so the Count check below
                    // only fails when SelectedCount is zero.
                    for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
                        gMaestraList.Add(TempGridCheckMarkSelection.GetSelectedRow(i) as CLS_gMaestraInfo);
                    //pasarlo a la ventana correspondiente y hacer la accion.
                    if (gMaestraList.Count > 0)
                    {
                        AuditaNETFenreVik.Forms.Grupos.xANC300010 frm = new AuditaNETFenreVik.Forms.Grupos.xANC300010();
                        frm.CurrentSatellite = CurrentSatellite;
                        frm.CurrentSettings = CurrentSettings;
                        frm.gMaestraList = gMaestraList;
                        frm.ShowDialog();
                        TempGridCheckMarkSelection.ClearSelection();
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            finally { bEnableEvents = true; this.Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Opens the xANC320010 dialog without its configuration buttons, with a program name
        /// chosen from CurrentSatellite. After it closes, the selection is cleared and
        /// loadActualDate runs.
        /// </summary>
        private void ReportesBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    using (xANC320010 frm = new xANC320010
                    { ShowConfigurationButtons = false, _ProgramName = CurrentSatellite == xANC110012.SatelliteType.AuditaNET ? "AuditaNET" : "Guardata" })
                    {
                        frm.ShowDialog(this); TempGridCheckMarkSelection.ClearSelection(); loadActualDate();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + ex.StackTrace, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally { SetProgramMessage(""); this.Cursor = Cursors.Default; bEnableEvents = true; }
            }
        }

        /// <summary>
        /// Exactly one checked row is required. With more than one, a message is shown and the
        /// handler returns, and finally still restores the flag and the cursor.
        /// </summary>
        private void SelectSINFBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = !bEnableEvents;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount > 0)
                    {
                        if (TempGridCheckMarkSelection.SelectedCount > 1)
                        {
                            MessageBox.Show("Solo se puede seleccionar un XML, favor de verificar.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // Only with a positive SesionId is the voucher handed over, and then the
                        // form closes.
                        if (SesionId > 0)
                        {
                            var comprobanteSINF = GetSelectedMaestraInfo(0);
                            if (comprobanteSINF != null)
                            {
                                // The values are stored as strings under the session's ID. Total
                                // goes through double.ToString, which formats with the current
                                // culture.
                                CLS_SESS_VARS sess = new CLS_SESS_VARS(SesionId.ToString());
                                sess.ConnectionString = stringConexionSINF;
                                sess.putVar("ID_FIELD", comprobanteSINF.ID.ToString());
                                sess.putVar("RFCEmisor_FIELD", comprobanteSINF.RFCEmisor);
                                sess.putVar("UUID_FIELD", comprobanteSINF.uuid);
                                sess.putVar("TOTAL_FIELD", comprobanteSINF.Total.ToString());
                                // The return after Close still passes through finally.
                                this.Close();
                                return;
                            }
                        }
                        // Without a session nothing is handed over and the search is refreshed.
                        bEnableEvents = true;
                        SearchSimpleButton.PerformClick();
                        bEnableEvents = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Infromación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally { bEnableEvents = true; this.Cursor = Cursors.Default; }
            }
        }

        /// <summary>
        /// Shows the XML of exactly one checked row; any other count throws the message in the else
        /// branch. The issuer name and UUID are read from the DataRowView columns, and the XML is
        /// then fetched by UUID.
        /// </summary>
        private void VerXMLbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount == 1)
                    {
                        using (xANV100010 frm = new xANV100010())
                        {
                            CLS_gMaestraInfo gMaestraInfo = new CLS_gMaestraInfo();

                            gMaestraInfo.RazonSocialEmisor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(0)).Row["RAZONSOCIALEMISOR"].ToString();
                            gMaestraInfo.uuid = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(0)).Row["UUID"].ToString();
                            // These two texts in the issuer name column mark rows with no XML
                            // behind them, so both are rejected.
                            if (gMaestraInfo.RazonSocialEmisor == "No se encontro el UUID") 
                            { 
                                throw new Exception("El registro seleccionado no contiene el XML.");
                            }
                            if (gMaestraInfo.RazonSocialEmisor == "No se encontro el RFC") 
                            { 
                                throw new Exception("El registro seleccionado no contiene el XML.");
                            }
                            
                            gMaestraInfo.XML = CurrentSettings.m_gMaestraBAL.GetGenericXML(gMaestraInfo.uuid);

                            // The Trim before comparing with an empty string also rejects XML made
                            // only of whitespace.
                            if (string.IsNullOrEmpty(gMaestraInfo.XML) || string.Compare(gMaestraInfo.XML.Trim(), string.Empty, true) == 0) 
                                throw new Exception("El registro seleccionado no contiene el XML. Algunas ocaciones el SAT no regresa el XML verifique el UUID seleccionado en el portal de contribuyente del SAT.");

                            frm.gMaestraInfo = gMaestraInfo;
                            frm.ShowDialog();
                        }
                    }
                    else
                    {
                        throw new Exception("Solo debe seleccionar un xml para poder visualizarlo.");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    this.Cursor = Cursors.Default;
                    // The selection is cleared even after an error, so the user has to check the
                    // row again.
                    TempGridCheckMarkSelection.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Shows the cancellation receipt of exactly one checked row. The row is built with
        /// GetSelectedMaestraInfo, and a voucher that is not cancelled only gets a message.
        /// </summary>
        private void VerACBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount == 1)
                    {
                        using (xANV100010 frm = new xANV100010())
                        {
                            CLS_gMaestraInfo gMaestraInfo = GetSelectedMaestraInfo(0);
                            if (!gMaestraInfo.Cancelado)
                            {
                                MessageBox.Show("Este comprobante no está cancelado");
                            }
                            else
                            {
                                // The receipt is fetched by ID. An empty result means no receipt
                                // is stored for this voucher.
                                string strSoapResponse = CurrentSettings.m_gMaestraBAL.GetAcuseCancelado(gMaestraInfo.ID);
                                if (string.IsNullOrEmpty(strSoapResponse))
                                {
                                    MessageBox.Show(string.Format("Este comprobante no tiene Acuse de Cancelación.{0}Verifique si el comprobante fue Importado de Facturak a Guardata", Environment.NewLine));
                                }
                                else
                                {
                                    // Whitespace between tags is removed before display, so ">\n
                                    // <" becomes "><". The receipt is passed to the viewer through
                                    // the XML property.
                                    strSoapResponse = System.Text.RegularExpressions.Regex.Replace(strSoapResponse, @">\s+<", "><");
                                    gMaestraInfo.XML = strSoapResponse;
                                    frm.gMaestraInfo = gMaestraInfo;
                                    frm.ShowDialog();
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Solo debe seleccionar un xml para poder visualizarlo.");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    this.Cursor = Cursors.Default;
                    TempGridCheckMarkSelection.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Builds the voucher of a selected grid row. The search binds a DataTable, so each selected
        /// row is a DataRowView of it; placeholder rows give ID 0.
        /// </summary>
        private CLS_gMaestraInfo GetSelectedMaestraInfo(int i)
        {
            // TryParse leaves 0 when a column does not parse, so an empty TOTAL gives 0. CANCELADO
            // goes through Convert.ToBoolean, so a value it cannot convert throws into the
            // caller's catch.
            DataRow row = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row;
            int ID = 0;
            double Total = 0;
            int.TryParse(row["ID"].ToString(), out ID);
            double.TryParse(row["TOTAL"].ToString(), out Total);
            return new CLS_gMaestraInfo() { ID = ID, Cancelado = Convert.ToBoolean(row["CANCELADO"]), uuid = row["UUID"].ToString(), Serie = row["SERIE"].ToString(), Folio = row["FOLIO"].ToString(),
                Origen = row["ORIGEN"].ToString(), RFCEmisor = row["RFCEMISOR"].ToString(), RFCReceptor = row["RFCRECEPTOR"].ToString(), Total = Total };
        }

        #endregion Event Handler

        #endregion Methods
    }
}
