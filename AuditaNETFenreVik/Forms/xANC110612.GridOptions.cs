/*
 * Handles the ribbon commands and grid events of a form that lists CLS_gMaestraInfo records in
 * ImportGrid1View. The download command writes the AcuseCancelado text of each checked row to its
 * own XML file in a folder the user picks, and logs each file written. The grid handlers format
 * the money columns, fill the columns named in columnasNuevas from dtFacturasImpuestos, colour the
 * rows and save the layout under a name tied to OrigenSeleccionado. The shared bEnableEvents flag
 * stops the download command from running again while it is busy, and TempGridCheckMarkSelection
 * supplies the checked rows. Helper methods look up a project's connection data through the
 * license service proxy and pass connection checks on to CLS_ExportarEspirit_BAL.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.FenreVik.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.WinForms.Common;
using LORVAVEX.MINETRA.WinForms.Common.Classes;
using LORVAVEX.PROCNASA.BusinessLayer;
using ClosedXML.Excel;
using System.Linq;
using System.Text.RegularExpressions;

namespace AuditaNETFenreVik.Forms
{
    public partial class xANC110612 : eBookGeneralRibbonForm
    {
        #region Methods & Functions Defitions

        /// <summary>
        /// Runs only when no other guarded handler is active. The flag and the wait cursor are
        /// restored in the finally block even when a row fails.
        /// </summary>
        private void DescargarACBarButtonItem_ItemClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (base.bEnableEvents)
            {
                base.bEnableEvents = false;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // With no checked rows nothing is downloaded, but the finally block still
                    // clears the selection.
                    if ((TempGridCheckMarkSelection != null) && (TempGridCheckMarkSelection.SelectedCount > 0))
                    {
                        string sDestFolder = "";
                        FolderBrowserDialog dlg = new FolderBrowserDialog();
                        // Only the selected path is read from the dialog, and an empty path skips
                        // the whole download.
                        dlg.ShowDialog();
                        sDestFolder = dlg.SelectedPath;
                        dlg.Dispose();
                        // Holds the message for the last row that had no acuse. Its only other use
                        // is to hide the success message at the end.
                        string sErrorMessage = "";
                        if (!string.IsNullOrEmpty(sDestFolder))
                        {
                            for (int i = 0; i < (TempGridCheckMarkSelection.SelectedCount); i++)
                            {
                                // Rows for which GetSelectedMaestraInfo returns null are skipped
                                // without a message.
                                CLS_gMaestraInfo gMaestraInfo = GetSelectedMaestraInfo(i);
                                if (gMaestraInfo != null)
                                {
                                    try
                                    {
                                        // The acuse is read again from the data layer by ID and
                                        // stored on the row object, replacing what the grid held.
                                        // If it comes back null, Trim throws and the outer handler
                                        // ends the loop.
                                        gMaestraInfo.AcuseCancelado = this.CurrentSettings.m_gMaestraBAL.GetAcuseCancelado(gMaestraInfo.ID);
                                        string sAcuse = gMaestraInfo.AcuseCancelado.Trim();
                                        // A blank acuse falls to the else branch. Otherwise
                                        // whitespace between tags is removed first, so "<a>\n
                                        // <b>" becomes "<a><b>", while text inside elements is
                                        // left as it is.
                                        if (!string.IsNullOrEmpty(sAcuse))
                                        {
                                            // identifico los cambio de tags
                                            sAcuse = System.Text.RegularExpressions.Regex.Replace(sAcuse, @">\s+<", "><", RegexOptions.None);
                                            // The file name comes from GetMaestraOutputFileName
                                            // with the form's OutputNameFormat, plus ".xml".
                                            // StreamWriter overwrites a file that already has that
                                            // name.
                                            StreamWriter XMLAcuse = new StreamWriter(Path.Combine(sDestFolder, string.Format("{0}.xml", this.CurrentSettings.m_gMaestraBAL.GetMaestraOutputFileName(gMaestraInfo, this.CurrentSettings.OutputNameFormat))));
                                            XMLAcuse.Write(sAcuse);
                                            XMLAcuse.Close();
                                            // registro la bitacora de la descarga del o los comprobante cancelado.
                                            CLS_Bitacora_BAL.pushBitacoraSAT("Descargas de XML", string.Format("{0}-{1}.xml", gMaestraInfo.Serie, gMaestraInfo.Folio), "", 0, "Descarga OK", gMaestraInfo.Origen, "");
                                        }
                                        else
                                        {
                                            // The message is shown at once for this row, and the
                                            // loop goes on to the next row.
                                            sErrorMessage = string.Format("La factura con UUID [{0}] no contiene Acuse de Cancelación.{1}Verifique si el comprobante fue Importado de Facturak a Guardata", gMaestraInfo.uuid, System.Environment.NewLine);
                                            System.Windows.Forms.MessageBox.Show(sErrorMessage);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Only the message is kept. The outer catch shows it and
                                        // stops the loop at this row, so files already written for
                                        // earlier rows stay on disk.
                                        throw new Exception(ex.Message);
                                    }
                                }
                            }
                            // The summary appears only if no row lacked an acuse. A single missing
                            // acuse suppresses it even when other files were written.
                            if (string.IsNullOrEmpty(sErrorMessage))
                                System.Windows.Forms.MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                finally
                {
                    // The checks are cleared after every run, successful or not.
                    if (TempGridCheckMarkSelection != null)
                        TempGridCheckMarkSelection.ClearSelection();
                    base.bEnableEvents = true;
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void ExpandbarButtonItem_ItemClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Has a visible effect only when the view is grouped.
            ImportGrid1View.ExpandAllGroups();
        }

        private void ColapsebarButtonItem_ItemClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImportGrid1View.CollapseAllGroups();
        }

        private void FilterbarButtonItem_ItemClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each click flips the auto-filter row between shown and hidden.
            ImportGrid1View.OptionsView.ShowAutoFilterRow = !(ImportGrid1View.OptionsView.ShowAutoFilterRow);
        }

        private void SearchbarButtonItem_ItemClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ImportGrid1View.IsFindPanelVisible)
            {
                ImportGrid1View.HideFindPanel();
            }
            else
            {
                ImportGrid1View.ShowFindPanel();
            }
        }

        private void ExportExcelbarButtonItem_ItemClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the grid control itself rather than a view, and CLS_Excel does the export and
            // opens the file.
            CLS_Excel.ExportAndOpenExcelFile(this.ImportGrid2Control1);
        }

        private void PrintPreviewbarButtonItem_ItemClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImportGrid1View.ShowPrintPreview();
        }

        /// <summary>
        /// Shows TOTAL, SUBTOTAL, IVA and DESCUENTO as en-US currency with two decimals.
        /// CurrencyNegativePattern 14 puts negatives in parentheses with a space after the symbol,
        /// so -1234.5 is shown as "($ 1,234.50)". The culture is built again for every cell, and
        /// the format string is computed even for columns that do not use it.
        /// </summary>
        private void ImportGrid1View_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            CultureInfo enUSCulture = CultureInfo.CreateSpecificCulture("en-US");
            // Cloning keeps the pattern change on this copy only.
            NumberFormatInfo enUSNumberFormat = (NumberFormatInfo)enUSCulture.NumberFormat.Clone();
            enUSNumberFormat.CurrencyNegativePattern = 14;
            string sWithMoreDecimals = String.Format(enUSNumberFormat, "{0:c2}", (e.Value));
            if (e.Column.FieldName == "TOTAL" || e.Column.FieldName == "SUBTOTAL" || e.Column.FieldName == "IVA" || e.Column.FieldName == "DESCUENTO")
            {
                e.DisplayText = sWithMoreDecimals;
            }
        }

        /// <summary>
        /// Supplies values only when the grid asks for data in a column named in columnasNuevas;
        /// values written back by the grid are ignored. For row ID 15 and column "IMP1", the filter
        /// is "ID=15 AND IMP='IMP1'", and the IMPORTE of the first match goes through ToCurrency.
        /// With no match, or an empty table, e.Value is left unset.
        /// </summary>
        void ImportGrid1View_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (this.columnasNuevas.Contains(e.Column.FieldName))
            {
                if (e.IsGetData)
                {
                    // Assumes every data row is a CLS_gMaestraInfo; any other row type makes this
                    // cast throw.
                    CLS_gMaestraInfo dataItem = (CLS_gMaestraInfo)e.Row;

                    if (dataItem != null)
                    {
                        // en esta parte de las columnas dinamicas.
                        if (dtFacturasImpuestos != null && dtFacturasImpuestos.Rows.Count > 0)
                        {
                            DataRow[] dr = dtFacturasImpuestos.Select(string.Format("ID={0} AND IMP='{1}'", dataItem.ID, e.Column.FieldName.Trim()));
                            if (dr.Length > 0)
                            {
                                // The number is parsed from its string form using the current
                                // culture.
                                double dmonto = Convert.ToDouble(dr[0]["IMPORTE"].ToString());
                                e.Value = ToCurrency(dmonto, dataItem);
                            }
                        }
                    }
                }
            }

        }


        private void ImportGrid1View_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles, such as group rows, keep their default look.
            if (e.RowHandle < 0)
                return;
            bool cancelado = Convert.ToBoolean(ImportGrid1View.GetRowCellValue(e.RowHandle, ImportGrid1View.Columns["CANCELADO"]));
            string razonSocialEmisor = Convert.ToString(ImportGrid1View.GetRowCellValue(e.RowHandle, ImportGrid1View.Columns["RAZONSOCIALEMISOR"]));
            // A cancelled row gets a salmon-to-seashell gradient. The issuer check below runs
            // after it, so a cancelled row whose issuer text is one of the two "not found" strings
            // ends up yellow.
            if (cancelado)
            {
                e.Appearance.BackColor = Color.Salmon;
                e.Appearance.BackColor2 = Color.SeaShell;
            }
            if (razonSocialEmisor == "No se encontro el RFC" || razonSocialEmisor == "No se encontro el UUID")
            {
                e.Appearance.BackColor = Color.LightYellow;
                e.Appearance.BackColor2 = Color.Yellow;
            }


        }

        /// <summary>
        /// Saves the layout on every layout change under the name GetNameLayout gives for the
        /// current origin, so each origin keeps its own layout. Errors are swallowed so that a
        /// failed save never interrupts the grid.
        /// </summary>
        private void ImportGrid1View_Layout(object sender, EventArgs e)
        {
            try
            {
                CLS_xtraGridControl TempGridControl = new CLS_xtraGridControl();
                TempGridControl.SaveDevexpressLayout(this.GetNameLayout(OrigenSeleccionado), ImportGrid1View);
            }
            catch
            {
            }

        }

        private void ExportarEspiritbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
        }
        /// <summary>
        /// Activates the license service, then fetches the project by ID. The
        /// SystemConnectionString of its connection settings is returned, or an empty string when
        /// the project is not found. Errors are rethrown with only their message.
        /// </summary>
        private string BuscaConexionEspirit(int IDproy)
        {
            try
            {
                CLS_Project TempBusinessProject = new CLS_Project();
                CLS_LicenseServiceProxy oLicenceServiceProxy = new CLS_LicenseServiceProxy();
                oLicenceServiceProxy.LicenseServiceActive();
                CLS_ProjectInfo LPROJECT = new CLS_ProjectInfo();
                LPROJECT = oLicenceServiceProxy.GetProject(IDproy);
                if (LPROJECT != null)
                {
                    CLS_Config99 LConfig99 = new CLS_Config99();
                    LConfig99 = TempBusinessProject.GetConnectionStringsObject(LPROJECT);
                    {
                        return LConfig99.SystemConnectionString;
                    }
                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Follows the same lookup as BuscaConexionEspirit but returns DbSystem instead of the
        /// connection string.
        /// </summary>
        private string BuscaBaseDatosEspirit(int IDproy)
        {
            try
            {
                CLS_Project TempBusinessProject = new CLS_Project();
                CLS_LicenseServiceProxy oLicenceServiceProxy = new CLS_LicenseServiceProxy();
                oLicenceServiceProxy.LicenseServiceActive();
                CLS_ProjectInfo LPROJECT = new CLS_ProjectInfo();
                LPROJECT = oLicenceServiceProxy.GetProject(IDproy);
                if (LPROJECT != null)
                {
                    CLS_Config99 LConfig99 = new CLS_Config99();
                    LConfig99 = TempBusinessProject.GetConnectionStringsObject(LPROJECT);
                    {
                        return LConfig99.DbSystem;
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// A new CLS_ExportarEspirit_BAL is created for each call, so no state carries over between
        /// checks.
        /// </summary>
        private bool VerificaConexionEspirit(String StringConexionEspirit)
        {
            CLS_ExportarEspirit_BAL TempClsExportarEspirit = new CLS_ExportarEspirit_BAL();
            return TempClsExportarEspirit.VerificaConexionEspirit(StringConexionEspirit);
        }

        /// <summary>
        /// Delegates to CLS_ExportarEspirit_BAL in the same way as VerificaConexionEspirit.
        /// </summary>
        private bool CompruebaBaseVaciaEspirit(String StringConexionEspirit)
        {
            CLS_ExportarEspirit_BAL TempClsExportarEspirit = new CLS_ExportarEspirit_BAL();
            return TempClsExportarEspirit.CompruebaBaseVaciaEspirit(StringConexionEspirit);
        }

        private void BusquedaPorcomboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the search mode and ticking the date-range box both go through
            // habilitaControles, so the enabled controls follow both inputs.
            habilitaControles();
        }

        private void UsarRangoFechascheckBox_Click(object sender, EventArgs e)
        {
            habilitaControles();
        }

        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            // Clears only the value list text; the search mode and the date range are left
            // unchanged.
            this.textBoxListaValores.Text = string.Empty;
        }

        private void ImportGrid1View_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
        }

        private void ImportGrid2Control1_Click(object sender, EventArgs e)
        {
        }

        private void TrabajadoresEspiritbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void ClientPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are disposed only on an explicit dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
