/*
 * Configures the form's import grid view and supplies helpers around it. SetupGrid hides
 * bookkeeping columns and groups rows by Origen, then by TipoComprobante. It formats the money
 * columns as currency, adds per-group and footer sums, and sets captions; it looks up every column
 * by the upper-cased field name from CurrentSettings.FieldsMaestra. RestoreDevexpressLayout
 * reloads a saved layout from an XML file, and addAndRemoveColumns makes a view's columns match a
 * DataTable's columns. ToCurrency2 applies an exchange rate and a sign chosen by origin and
 * document type, and the Activated handler runs its guarded block at most once per form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.WinForms;

namespace AuditaNETFenreVik.Forms
{
    public partial class xANC110612 : eBookGeneralRibbonForm
    {
        /// <summary>
        /// Every lookup below uses the grid indexer keyed by field name, so each upper-cased
        /// FieldsMaestra name must match an existing column's field name. string.Format("{0}", x)
        /// returns x unchanged, so both lookup styles in this method resolve the same column.
        /// </summary>
        private void SetupGrid()
        {
            // Hides columns the import view does not need to show; they stay in the view, so they
            // can still be grouped, summed or re-shown by a saved layout.
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.FechaGeneracionPoliza.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.RFCEmisor.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.RazonSocialEmisor.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.AgrupacionId.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Año.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Cancelado.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.CanceladoContabilizado.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.ClaveNomina.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.IdPDF.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Informacion.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.IsValid.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Iva.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Mes.ToUpper())].Visible = false;
            // Origen is left visible here but is grouped below, and in DevExpress a grouped column
            // moves into the group rows instead of the data columns.
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Origen.ToUpper())].Visible = true;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.PeriodicidadPago.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.PolizaGenerada.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Subtotal.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.TipoNomina.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.AcuseCancelado.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.ISHPorcentaje.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.ISHImporte.ToUpper())].Visible = false;

            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Observaciones1.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Observaciones2.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Observaciones3.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Observaciones4.ToUpper())].Visible = false;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Observaciones5.ToUpper())].Visible = false;
            // The grouping order gives nested groups: each Origen group contains one subgroup per
            // TipoComprobante, and the group sums added below are computed at each level.
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Origen.ToUpper())].Group();
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.TipoComprobante.ToUpper())].Group();

            // Without the footer, the column summary items added further down would not be
            // displayed.
            this.ImportGrid1View.OptionsView.ShowFooter = true;
            // "C2" is the .NET currency format with two decimals in the current culture, so a
            // Total of 1234.5 shows with the culture's currency symbol and 1,234.50-style
            // grouping.
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Total.ToUpper())].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Total.ToUpper())].DisplayFormat.FormatString = "C2";

            // Subtotal, Iva, MontoPago and Descuento get the same two-decimal currency display as
            // Total; only the displayed text changes, the cell values stay numeric.
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Subtotal.ToUpper())].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Subtotal.ToUpper())].DisplayFormat.FormatString = "C2";

            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Iva.ToUpper())].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Iva.ToUpper())].DisplayFormat.FormatString = "C2";

            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.MontoPago.ToUpper())].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.MontoPago.ToUpper())].DisplayFormat.FormatString = "C2";

            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Descuento.ToUpper())].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Descuento.ToUpper())].DisplayFormat.FormatString = "C2";

            // Sets the ID column's footer summary to a row count, so the footer shows how many
            // rows are loaded.
            this.ImportGrid1View.Columns["ID"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;

            // Group summary: sums Total over the rows of each group and shows it under the Total
            // column in that group's footer; a group with totals 100 and 50.25 shows "Total"
            // followed by 150.25 as currency.
            DevExpress.XtraGrid.GridGroupSummaryItem summary1 = new DevExpress.XtraGrid.GridGroupSummaryItem();
            summary1.FieldName = CurrentSettings.FieldsMaestra.Total.ToUpper();
            summary1.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            summary1.DisplayFormat = "Total {0:c2}";
            summary1.ShowInGroupColumnFooter = this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Total.ToUpper()];
            this.ImportGrid1View.GroupSummary.Add(summary1);


            // The same per-group sum pattern repeats for Subtotal, Iva, MontoPago and Descuento;
            // FieldName picks the summed data and ShowInGroupColumnFooter picks the column the
            // result appears under.
            DevExpress.XtraGrid.GridGroupSummaryItem summarySubTotal = new DevExpress.XtraGrid.GridGroupSummaryItem();
            summarySubTotal.FieldName = CurrentSettings.FieldsMaestra.Subtotal.ToUpper();
            summarySubTotal.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            summarySubTotal.DisplayFormat = "Total {0:c2}";
            summarySubTotal.ShowInGroupColumnFooter = this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Subtotal.ToUpper()];
            this.ImportGrid1View.GroupSummary.Add(summarySubTotal);

            DevExpress.XtraGrid.GridGroupSummaryItem summaryIva = new DevExpress.XtraGrid.GridGroupSummaryItem();
            summaryIva.FieldName = CurrentSettings.FieldsMaestra.Iva.ToUpper();
            summaryIva.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            summaryIva.DisplayFormat = "Total {0:c2}";
            summaryIva.ShowInGroupColumnFooter = this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Iva.ToUpper()];
            this.ImportGrid1View.GroupSummary.Add(summaryIva);

            DevExpress.XtraGrid.GridGroupSummaryItem summaryMontoPago = new DevExpress.XtraGrid.GridGroupSummaryItem();
            summaryMontoPago.FieldName = CurrentSettings.FieldsMaestra.MontoPago.ToUpper();
            summaryMontoPago.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            summaryMontoPago.DisplayFormat = "Total {0:c2}";
            summaryMontoPago.ShowInGroupColumnFooter = this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.MontoPago.ToUpper()];
            this.ImportGrid1View.GroupSummary.Add(summaryMontoPago);

            DevExpress.XtraGrid.GridGroupSummaryItem summaryDescuento = new DevExpress.XtraGrid.GridGroupSummaryItem();
            summaryDescuento.FieldName = CurrentSettings.FieldsMaestra.Descuento.ToUpper();
            summaryDescuento.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            summaryDescuento.DisplayFormat = "Total {0:c2}";
            summaryDescuento.ShowInGroupColumnFooter = this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Descuento.ToUpper()];
            this.ImportGrid1View.GroupSummary.Add(summaryDescuento);

            // Summary.Add adds an item to the column's footer summary collection, giving a grand
            // sum of Total over all rows in the view, labelled "Total = " to tell it apart from
            // the group sums.
            DevExpress.XtraGrid.GridColumnSummaryItem summaryItem = this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Total.ToUpper())].Summary.Add();
            summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            summaryItem.FieldName = CurrentSettings.FieldsMaestra.Total.ToUpper();
            summaryItem.DisplayFormat = "Total = {0:c2}";

            // Grand footer sum for Subtotal, built the same way as the Total item above.
            DevExpress.XtraGrid.GridColumnSummaryItem summaryItemSubTotal = this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Subtotal.ToUpper())].Summary.Add();
            //Sum
            summaryItemSubTotal.SummaryType = DevExpress.Data.SummaryItemType.Sum; 
            summaryItemSubTotal.FieldName = CurrentSettings.FieldsMaestra.Subtotal.ToUpper();
            summaryItemSubTotal.DisplayFormat = "Total = {0:c2}";

            // Grand footer sum for Iva, shown in the footer under the Iva column.
            DevExpress.XtraGrid.GridColumnSummaryItem summaryItemIva = this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Iva.ToUpper())].Summary.Add();
            //Sum
            summaryItemIva.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            summaryItemIva.FieldName = CurrentSettings.FieldsMaestra.Iva.ToUpper();
            summaryItemIva.DisplayFormat = "Total = {0:c2}";

            // Grand footer sum for MontoPago across every row, independent of grouping.
            DevExpress.XtraGrid.GridColumnSummaryItem summaryItemMontoPago = this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.MontoPago.ToUpper())].Summary.Add();
            //Sum
            summaryItemMontoPago.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            summaryItemMontoPago.FieldName = CurrentSettings.FieldsMaestra.MontoPago.ToUpper();
            summaryItemMontoPago.DisplayFormat = "Total = {0:c2}";

            // Grand footer sum for Descuento; with the four items above, every currency-formatted
            // column has both a group sum and a grand footer sum.
            DevExpress.XtraGrid.GridColumnSummaryItem summaryItemDescuento = this.ImportGrid1View.Columns[string.Format("{0}", CurrentSettings.FieldsMaestra.Descuento.ToUpper())].Summary.Add();
            //Sum
            summaryItemDescuento.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            summaryItemDescuento.FieldName = CurrentSettings.FieldsMaestra.Descuento.ToUpper();
            summaryItemDescuento.DisplayFormat = "Total = {0:c2}";
            // Captions replace the upper-cased field names in headers; they are set for hidden
            // columns too, so a column made visible later already carries a readable header.
            this.ImportGrid1View.Columns["ID"].Caption = "Id";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.TipoComprobante.ToUpper()].Caption = "Tipo Comprobante";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Serie.ToUpper()].Caption = "Serie";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Folio.ToUpper()].Caption = "Folio";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.FechaGeneracionPoliza.ToUpper()].Caption = "Fecha GeneracionPoliza";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.FechaTimbrado.ToUpper()].Caption = "Fecha Timbrado";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.FechaFacturacion.ToUpper()].Caption = "Fecha Facturacion";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.FechaPago.ToUpper()].Caption = "Fecha Pago";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.RFCEmisor.ToUpper()].Caption = "RFC Emisor";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.RFCReceptor.ToUpper()].Caption = "RFC Receptor";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.RazonSocialEmisor.ToUpper()].Caption = "Razon Social Emisor";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.RazonSocialReceptor.ToUpper()].Caption = "Razon Social Receptor";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.uuid.ToUpper()].Caption = "uuid";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.MontoPago.ToUpper()].Caption = "Monto Pago";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Descuento.ToUpper()].Caption = "Descuento";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Total.ToUpper()].Caption = "Total";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Moneda.ToUpper()].Caption = "Moneda";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.TipoDeCambio.ToUpper()].Caption = "Tipo DeCambio";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Version.ToUpper()].Caption = "Version";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.FormaDePago.ToUpper()].Caption = "Forma De Pago";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.MetodoDePago.ToUpper()].Caption = "Metodo De Pago";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.AgrupacionId.ToUpper()].Caption = "Agrupacion Id";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Año.ToUpper()].Caption = "Año";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Cancelado.ToUpper()].Caption = "Cancelado";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.CanceladoContabilizado.ToUpper()].Caption = "Cancelado Contabilizado";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.ClaveNomina.ToUpper()].Caption = "Clave Nomina";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.IdPDF.ToUpper()].Caption = "Id PDF";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Informacion.ToUpper()].Caption = "Informacion";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.IsValid.ToUpper()].Caption = "Is Valid";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Iva.ToUpper()].Caption = "Iva";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Mes.ToUpper()].Caption = "Mes";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Origen.ToUpper()].Caption = "Origen";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.PeriodicidadPago.ToUpper()].Caption = "Periodicidad Pago";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.PolizaGenerada.ToUpper()].Caption = "Poliza Generada";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Subtotal.ToUpper()].Caption = "Subtotal";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.TipoNomina.ToUpper()].Caption = "TipoNomina";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.AcuseCancelado.ToUpper()].Caption = "AcuseCancelado";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.ISHPorcentaje.ToUpper()].Caption = "ISHPorcentaje";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.ISHImporte.ToUpper()].Caption = "ISHImporte";

            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Observaciones1.ToUpper()].Caption = "Observaciones1";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Observaciones2.ToUpper()].Caption = "Observaciones2";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Observaciones3.ToUpper()].Caption = "Observaciones3";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Observaciones4.ToUpper()].Caption = "Observaciones4";
            this.ImportGrid1View.Columns[CurrentSettings.FieldsMaestra.Observaciones5.ToUpper()].Caption = "Observaciones5";
        }

        /// <summary>
        /// Restores a user's saved grid layout when a file for it exists. If no file exists, the
        /// view is left exactly as configured.
        /// </summary>
        private void RestoreDevexpressLayout(string LayoutName, ref GridView gv)
        {
            // Any failure, such as a malformed XML file, is shown to the user and swallowed, so
            // the form keeps running with its current layout.
            try
            {
                // The folder is resolved against the process's current working directory, not the
                // executable's folder, so the file found depends on where the program was started.
                string path = System.IO.Path.Combine(System.Environment.CurrentDirectory, "Temp");
                // The file name is "v" plus the lower-cased layout name plus ".xml"; for example,
                // LayoutName "Import" reads Temp\vimport.xml.
                string file = System.IO.Path.Combine(path, String.Format("v{0}.xml", LayoutName.ToLower()));
                if (System.IO.File.Exists(file))
                {

                    // FullLayout restores every layout option stored in the file, including column
                    // visibility, order and widths, over whatever SetupGrid applied earlier.
                    gv.RestoreLayoutFromXml(file, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                    // Auto width is switched off after the restore so the best fit can give
                    // columns their own widths instead of stretching them to the grid's width.
                    gv.OptionsView.ColumnAutoWidth = false;
                    // A BestFitMaxRowCount of -1 makes best fit measure every row rather than a
                    // limited sample, which can be slow on large tables.
                    gv.BestFitMaxRowCount = -1;
                    gv.BestFitColumns(true);
                }
            }
            catch (Exception err)
            {
                // MessageBox.Show takes the text first and the caption second: the error message
                // is the body and the method name the title.
                System.Windows.Forms.MessageBox.Show(err.Message, "RestoreDevexpressLayout");
            }
        }

        /// <summary>
        /// Makes the view's column set match the table's columns by field name and returns the same
        /// view object it was given. It first adds the missing columns, then removes the extra
        /// ones.
        /// </summary>
        private GridView addAndRemoveColumns(DataTable dtComprobantesImportados, GridView GVComprobantesImportados)
        {
            //Añadir las que no existan comienza
            foreach (DataColumn column in dtComprobantesImportados.Columns)
            {
                // ColumnByFieldName returns null when no grid column is bound to this table
                // column, which is the case that needs a new one.
                object actualCol = GVComprobantesImportados.Columns.ColumnByFieldName(column.ColumnName);

                if (actualCol == null)
                {
                    // New columns are created hidden with the table column's caption, so newly
                    // appearing data fields do not show until a layout or the user makes them
                    // visible.
                    GridColumn newCol = new GridColumn();
                    newCol.FieldName = column.ColumnName;
                    newCol.Caption = column.Caption;
                    newCol.Visible = false;
                    GVComprobantesImportados.Columns.Add(newCol);
                }
            }
            //Añadir las que no existan termina
            //Borrar las que no sean necesarias comienza
            List<GridColumn> removeCols = new List<GridColumn>();
            // Columns to drop are first collected into a list, because removing items from the
            // collection while enumerating it with foreach would invalidate the enumerator.
            foreach (GridColumn col in GVComprobantesImportados.Columns)
            {
                // Columns added above always match a table column, so this pass only removes
                // pre-existing grid columns whose field is no longer in the table.
                if (!dtComprobantesImportados.Columns.Contains(col.FieldName))
                {
                    removeCols.Add(col);
                }
            }
            foreach (GridColumn gc in removeCols)
            {
                GVComprobantesImportados.Columns.Remove(gc);
            }
            //Borrar las que no sean necesarias termina
            return GVComprobantesImportados;
        }

        /// <summary>
        /// Converts an amount with an exchange rate and gives it a sign from the origin and
        /// document type. The rate is first normalized, then one of three sign rules applies.
        /// </summary>
        private double ToCurrency2(double _value, double TIPOCAMBIO, string MONEDA, string ORIGEN, string TIPOCOMPROBANTE)
        {
            try
            {
                // The rate is kept only if it is not 0, 1, 10, 100 or 1000 and the currency is
                // null or not in MonedasList after trimming and upper-casing; otherwise 1 is used.
                // For example, 19.5 with MONEDA "usd" stays 19.5 unless MonedasList contains
                // "USD".
                TIPOCAMBIO = (TIPOCAMBIO != 0 && TIPOCAMBIO != 1 && TIPOCAMBIO != 10 && TIPOCAMBIO != 100 && TIPOCAMBIO != 1000 && (MONEDA == null || MonedasList.Contains(MONEDA.Trim().ToUpper()) == false)) ? TIPOCAMBIO : 1;

                // && binds tighter than ||, so this is true for Clientes with ingreso or for
                // Proveedores with egreso; these comparisons are case-sensitive and only ORIGEN is
                // trimmed, so "Ingreso" falls through to the later branches.
                if (ORIGEN.Trim() == "Clientes" && TIPOCOMPROBANTE == "ingreso" || ORIGEN.Trim() == "Proveedores" && TIPOCOMPROBANTE == "egreso")
                    _value = _value * TIPOCAMBIO;

                else if (ORIGEN.Trim().ToLower() == "Recibos de Nómina".Trim().ToLower() && TIPOCOMPROBANTE.ToLower() == "egreso".ToLower())
                    _value = (_value * TIPOCAMBIO) * -1;

                else
                    _value = _value < 0 ? _value * TIPOCAMBIO : (_value * TIPOCAMBIO) * -1; //Nomina

                // In the last branch, any positive result is negated and a negative one keeps its
                // sign, so for a positive rate Clientes/egreso with 100 at rate 1 gives -100 and
                // with -100 also gives -100.
                return _value;
            }
            catch
            {
                // A null ORIGEN throws at Trim, as does a null TIPOCOMPROBANTE when the Nómina
                // test is reached; _value has not been changed at that point, so the original
                // amount is returned unconverted.
                return _value;
            }
        }

        /// <summary>
        /// Runs its guarded block only on the first activation of the form; later activations, such
        /// as returning focus from another window, do nothing.
        /// </summary>
        private void xANC110612_Activated(object sender, EventArgs e)
        {
            // bStart is cleared before any work, so even if the block throws, the first-activation
            // logic never runs again.
            if (bStart)
            {
                bStart = false;

                if (bEnableEvents)
                {
                    // bEnableEvents is lowered while the block runs so other handlers that check
                    // it can skip work; the finally restores it to true whether or not an
                    // exception occurs.
                    bEnableEvents = false;

                    try
                    {
                    }
                    catch (Exception ex)
                    {
                        // An exception from the block is shown to the user and not rethrown, so
                        // activation completes and the form stays open.
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // Re-clearing bStart in finally keeps the one-shot rule even if the block
                        // above sets it back to true.
                        bStart = false;
                        bEnableEvents = true;
                    }
                }
            }
        }
    }
}
