/*
 * Lets a user load a spreadsheet of RFC values, then run a per-RFC update through CLS_gMaestraBAL
 * with the chosen Origen, showing each row's result in a grid. Both ribbon buttons start a worker
 * thread through CallBack.RunMethod. LoadExcel reads the file with GetExcelDataSet and hands the
 * first table to the grid, and UpdateCFDI walks that table, calling UpdateCFDIs once per row. The
 * workers change no controls; they fire named steps that CallBack_GralCallBack turns into splash
 * text, grid binding, row updates and a closing message. dsExcel and the bEnableEvents gate are
 * shared across threads, and Apply does nothing until a load has produced at least one row.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using LORVAVEX.MINETRA.WinForms.Common.Classes;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace AuditaNET.Forms.FenreVik
{
    public class xANC720010 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        /// <summary>
        /// Holds the last loaded workbook, and each load replaces it. Tables[0] is both the grid's
        /// DataSource and the table that UpdateCFDI reads and the SETMESSAGE steps write.
        /// </summary>
        DataSet dsExcel { get; set; }
        /// <summary>
        /// Created in the Load handler, so both buttons rely on the form having loaded before
        /// RunMethod or FireEvent is called.
        /// </summary>
        private CLS_BackgroundCallBack CallBack;
        private CTRL_LoadingSplash LoadingSplash;
        private DataTable dtEmpresas;

        private DevExpress.XtraBars.BarButtonItem ApplyBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem LoadExcelbarButtonItem;
        private DevExpress.Utils.ImageCollection LargeImageCollection;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.ComboBoxEdit OrigenComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem OrigenlayoutControlItem;
        private DevExpress.XtraGrid.GridControl ImportgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ImportgridView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.Columns.GridColumn RFCgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EstatusgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MensajegridColumn;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.ComponentModel.IContainer components = null;

        public xANC720010()
        {
            InitializeComponent();
        }

        #region Eventos
        private void xANC720010_Load(object sender, EventArgs e)
        {
            try
            {
                FormNameBarStaticItem.Caption = this.Name;

                CallBack = new CLS_BackgroundCallBack();
                // The handler is attached before any RunMethod call can happen, so no step fired
                // by a worker reaches CallBack without a listener.
                CallBack.GralCallBack += CallBack_GralCallBack;
                LoadingSplash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.WithoutSplash, DevExpress.Utils.HorzAlignment.Default);

                // The default is one of the combo's three items. With the combo's layout item
                // disabled and the editor read-only, this is the value Apply passes to UpdateCFDI.
                OrigenComboBoxEdit.Text = "Acreedores";
            }
            catch(Exception ex)
            {
                MessageBox.Show($"xANC720010_Load: {ex.Message}", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ApplyBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // bEnableEvents acts as a busy gate shared by both ribbon buttons: it is closed
                // before work starts and only the FINISHED or ERROR callback steps reopen it, so a
                // second load or apply cannot start while one is running.
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    // Apply only runs when a sheet has been loaded with at least one row;
                    // otherwise the gate is reopened at once, since no FINISHED or ERROR step will
                    // come back to reopen it.
                    if (dsExcel != null && dsExcel.Tables.Count > 0 && dsExcel.Tables[0].Rows.Count > 0)
                    {
                        string Origen = OrigenComboBoxEdit.Text;
                        // Origen is read into a local here, on the UI thread, so the background
                        // worker never touches the combo box; it always holds one of the three
                        // listed items because the editor is read-only.
                        CallBack.RunMethod(new System.Threading.Thread(() => UpdateCFDI(Origen)));
                    }
                    else
                        bEnableEvents = true;
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show($"ApplyBarButtonItem_ItemClick: {ex.Message}", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void LoadExcelbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    // Only .xls and .xlsx files are offered, with .xlsx as the default extension;
                    // a blank result is treated as a cancelled dialog.
                    string FilePath = CLS_FileAccess.PerformOpenFileDialog("Cargar archivos", "Archivo Excel (*.xls,*.xlsx)|*.xls;*.xlsx", ".xlsx");
                    // If the dialog is cancelled no background step is started that would reopen
                    // the gate, so it is reopened here.
                    if (!string.IsNullOrWhiteSpace(FilePath))
                        CallBack.RunMethod(new System.Threading.Thread(() => LoadExcel(FilePath)));
                    else
                        bEnableEvents = true;
                }
            }
            catch (Exception ex)
            {
                // Reopening here covers failures before the worker starts; after RunMethod
                // succeeds, the callbacks own the gate.
                bEnableEvents = true;
                MessageBox.Show($"LoadExcelbarButtonItem_ItemClick: {ex.Message}", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Runs on the worker thread started by LoadExcelbarButtonItem_ItemClick. It fires
        /// SHOWSPLASH, then SETDATA if a table came back, then FINISHED, and any exception becomes
        /// a single ERROR step, which also reopens the gate.
        /// </summary>
        private void LoadExcel(string FilePath)
        {
            try
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "SHOWSPLASH",
                    MssgGral = "Por favor, espere un momento",
                    MssgDet = $"Cargando información del Excel"
                });

                // Only the first sheet is used from here on. Its first column, whatever its
                // header, becomes the RFC key, and the Status and Message columns are appended for
                // the per-row results.
                dsExcel = GetExcelDataSet(FilePath);

                // Only the table count is checked here, so a sheet with a header and no data rows
                // is still bound to the grid; Apply then refuses it because it has zero rows.
                if (dsExcel != null && dsExcel.Tables.Count > 0)
                {
                    // These DataTable changes throw if the sheet has no columns or already has a
                    // column named RFC (other than the first), Status or Message; that exception
                    // ends in the ERROR step.
                    dsExcel.Tables[0].Columns[0].ColumnName = "RFC";
                    dsExcel.Tables[0].Columns.Add("Status", typeof(bool));
                    dsExcel.Tables[0].Columns.Add("Message", typeof(string));

                    // The table goes to the grid through a callback step so that the DataSource is
                    // assigned in the callback handler, not directly from this thread.
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo
                    {
                        StepCustom = "SETDATA",
                        TableValue = dsExcel.Tables[0]
                    });
                }

                // FINISHED is sent even when no table came back, so the gate is reopened and the
                // splash hidden in every case that does not throw.
                CallBack.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "FINISHED",
                    MssgGral = $"Archivo Cargado Correctamente"
                });
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "ERROR",
                    MssgError = $"LoadExcel: {ex.Message}"
                });
            }
        }

        /// <summary>
        /// Runs on the worker thread started by ApplyBarButtonItem_ItemClick. For each row it fires
        /// a progress SHOWSPLASH, a SETMESSAGEPROCESO and one SETMESSAGE, and it closes with
        /// FINISHED.
        /// </summary>
        private void UpdateCFDI(string Origen)
        {
            try
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "SHOWSPLASH",
                    MssgGral = "Por favor, espere un momento",
                    MssgDet = $"Cargando información del Excel"
                });

                int x = 0;
                // x is the row's position in Tables[0]; the SETMESSAGE steps use it to write
                // results back to the same row, so the table's rows must not be reordered or
                // removed while this loop runs.
                foreach (DataRow row in dsExcel.Tables[0].Rows)
                {
                    // The counter is one-based for display: with ten rows, the third pass (x = 2)
                    // shows "Actualizando 3 de 10".
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo
                    {
                        StepCustom = "SHOWSPLASH",
                        MssgGral = "Por favor, espere un momento",
                        MssgDet = $"Actualizando {x + 1} de {dsExcel.Tables[0].Rows.Count}"
                    });

                    // An empty cell read as DBNull converts to an empty string, so the update is
                    // still called for that row, with a blank RFC.
                    string RFC = Convert.ToString(row["RFC"]);
                    // A new business-layer object is created for every row, and nothing is kept
                    // between rows.
                    AuditaNETCoreFenreVik.BusinessLayer.CLS_gMaestraBAL oBAL = new AuditaNETCoreFenreVik.BusinessLayer.CLS_gMaestraBAL();
                    
                    // Each RFC has its own try block, so one failed update marks only its row with
                    // Status false and the loop goes on to the next RFC.
                    try
                    {
                        // The interim message is set before UpdateCFDIs runs, so a row whose
                        // update is slow or hangs shows "Actualizando..." while Status is still
                        // empty.
                        CallBack.FireEvent(new CLS_BackgroundResponseInfo
                        {
                            StepCustom = "SETMESSAGEPROCESO",
                            IntValue = x,
                            MssgGral = $"Actualizando..."
                        });

                        // A false result still counts as success (Status true); it only changes
                        // the message.
                        string strLog = oBAL.UpdateCFDIs(RFC, Origen) ? "OK" : "No se encontraron registros por actualizar";

                        CallBack.FireEvent(new CLS_BackgroundResponseInfo
                        {
                            StepCustom = "SETMESSAGE",
                            IntValue = x,
                            BoolValue = true,
                            MssgGral = strLog
                        });
                    }
                    catch(Exception ex)
                    {
                        // The exception text is kept in the row's Message column, so each failure
                        // can be read in the grid after FINISHED.
                        string strLog = $"Ocurrio un error al actualizar: {ex.Message}";

                        CallBack.FireEvent(new CLS_BackgroundResponseInfo
                        {
                            StepCustom = "SETMESSAGE",
                            IntValue = x,
                            BoolValue = false,
                            MssgGral = strLog
                        });
                    }

                    // The increment sits after both the success and the failure branch, so x stays
                    // equal to the foreach position for every row.
                    x++;
                }
                
                // FINISHED is sent after every row has been tried, whatever their results; ERROR
                // is sent only when something outside the per-row try fails.
                CallBack.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "FINISHED",
                    MssgGral = "Proceso finalizado"
                });
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "ERROR",
                    MssgError = $"UpdateCFDI: {ex.Message}"
                });
            }
        }

        /// <summary>
        /// SpreadsheetGear is tried first; any exception from it falls through to the ClosedXML
        /// reader, and only a failure there reaches the caller.
        /// </summary>
        private DataSet GetExcelDataSet(string FileName)
        {
            // Each layer adds its own prefix. A ClosedXML failure reaches the user as "El proceso
            // termino con errores: LoadExcel: GetExcelDataSet: GetExcelDataXLSX: " followed by the
            // original message.
            try
            {
                //Intenta abrir con la libreria SpreadsheetGear
                try
                {
                    return GetExcelData(FileName);
                }
                catch
                {
                    //Si falla abrir mejor con ClosedXml
                    return GetExcelDataXLSX(FileName);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"GetExcelDataSet: {ex.Message}");
            }
        }

        /// <summary>
        /// Returns one DataTable per sheet from SpreadsheetGear. Any failure is rethrown as a plain
        /// Exception carrying only the original message, which sends GetExcelDataSet to the
        /// ClosedXML path.
        /// </summary>
        private DataSet GetExcelData(string FileName)
        {
            IWorkbook workbook = null;

            try
            {
                workbook = Factory.GetWorkbook(FileName);
                // FormattedText returns cell values as they are shown in the sheet, so an RFC
                // comes back as displayed text rather than as a raw value.
                return workbook.GetDataSet(GetDataFlags.FormattedText);
            }
            catch (Exception ex)
            {
                workbook = null;
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Builds one DataTable per worksheet, named after the sheet, with one text column per
        /// sheet column.
        /// </summary>
        private System.Data.DataSet GetExcelDataXLSX(string FileName)
        {
            try
            {
                DataSet dsExcelData = null;
                using (XLWorkbook workbook = new XLWorkbook(FileName, XLEventTracking.Disabled))
                {
                    var ws = workbook.Worksheets;
                    int intSheetsNumber = ws.Count();
                    // The DataSet is named after the file name without its folder, so a file at
                    // C:\datos\lista.xlsx gives "lista.xlsx".
                    dsExcelData = new System.Data.DataSet(System.IO.Path.GetFileName(FileName));
                    // ClosedXML numbers worksheets from 1, which is why the loop runs from 1 to
                    // the sheet count inclusive.
                    for (int i = 1; i <= intSheetsNumber; i++)
                    {
                        //Sets the current worksheet
                        IXLWorksheet worksheet = workbook.Worksheet(i);

                        // Zero means "no cell seen yet": column numbers start at 1, so the first
                        // cell scanned always replaces it.
                        int intFirstColumn = 0;
                        int intLastColumn = 0;

                        // Create a new DataTable.
                        System.Data.DataTable dt = new System.Data.DataTable(worksheet.Name);

                        // Encuentra la primera y última columna
                        foreach (IXLRow dr in worksheet.Rows())
                        {
                            foreach (IXLCell c in dr.Cells())
                            {
                                // intFirstColumn is taken from the first cell found while
                                // scanning, not from the smallest column number; a later row that
                                // starts further left does not change it.
                                if (intFirstColumn == 0)
                                    intFirstColumn = c.Address.ColumnNumber;
                                // intLastColumn ends as the highest column number holding any cell
                                // in any row of the sheet.
                                if (c.Address.ColumnNumber > intLastColumn)
                                    intLastColumn = c.Address.ColumnNumber;
                            }
                        }

                        #region Add Columns
                        //Add columns
                        for (int c = 0; c < intLastColumn; c++)
                            dt.Columns.Add($"Column_{c}");
                        #endregion

                        // RowsUsed skips rows with no content, and Skip(1) then drops the first
                        // used row as the header.
                        foreach (IXLRow dr in worksheet.RowsUsed().Skip(1))
                        {
                            // As with SpreadsheetGear, the first row is the header and rows with no
                            // values are left out; a DataRow is added for every other row.
                            dt.Rows.Add();
                            int xj = 0;
                            // xj restarts at 0 for each row, so the cell at intFirstColumn always
                            // lands in Column_0, whichever sheet column that is.
                            foreach (IXLCell c in dr.Cells(intFirstColumn, intLastColumn))
                            {
                                // Values are stored as text, which keeps every DataColumn at its
                                // default string type.
                                dt.Rows[dt.Rows.Count - 1][xj] = c.Value.ToString();
                                xj++;
                            }
                        }
                        worksheet = null;

                        // Tables are added in sheet order, so Tables[0], the table LoadExcel uses,
                        // comes from worksheet 1.
                        dsExcelData.Tables.Add(dt);
                    }

                    workbook.Dispose();
                }
                return dsExcelData;
            }
            catch (Exception ex)
            {
                throw new Exception($"GetExcelDataXLSX: {ex.Message}");
            }
        }
        #endregion

        #region CallBacks
        /// <summary>
        /// Each StepCustom string matches a step fired by LoadExcel or UpdateCFDI; renaming one on
        /// either side means that step is silently ignored.
        /// </summary>
        private void CallBack_GralCallBack(object sender, CLS_BackgroundResponse e)
        {
            try
            {
                // A step name that matches no case is ignored without any message.
                switch (e.Response.StepCustom)
                {
                    case "SHOWSPLASH":
                        // This only changes the splash text. Each SHOWSPLASH fired during
                        // UpdateCFDI replaces the text of the one before.
                        LoadingSplash.SetCaption(e.Response.MssgGral);
                        LoadingSplash.SetDescription(e.Response.MssgDet);
                        break;
                    case "SETDATA":
                        // Binding replaces any earlier table. The view shows only its three
                        // designer columns, matched by field name to RFC, Status and Message, so
                        // other sheet columns stay hidden.
                        ImportgridControl.DataSource = e.Response.TableValue;
                        break;
                    case "ERROR":
                        // ERROR and FINISHED are the only steps that reopen the gate and hide the
                        // splash; SETMESSAGE and SETMESSAGEPROCESO leave both unchanged.
                        bEnableEvents = true;
                        LoadingSplash.Hide();
                        MessageBox.Show($"El proceso termino con errores: {e.Response.MssgError}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case "SETMESSAGE":
                        // IntValue is the row index sent by UpdateCFDI; it points into the same
                        // dsExcel table that the grid is bound to, so the grid shows each result
                        // as it arrives.
                        dsExcel.Tables[0].Rows[e.Response.IntValue]["Status"] = e.Response.BoolValue;
                        dsExcel.Tables[0].Rows[e.Response.IntValue]["Message"] = e.Response.MssgGral;
                        break;
                    case "SETMESSAGEPROCESO":
                        // Only Message changes here; Status stays DBNull until the SETMESSAGE step
                        // for the same row arrives.
                        dsExcel.Tables[0].Rows[e.Response.IntValue]["Message"] = e.Response.MssgGral;
                        break;
                    case "FINISHED":
                        bEnableEvents = true;
                        LoadingSplash.Hide();
                        MessageBox.Show(e.Response.MssgGral, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception while handling one step is only shown; it does not reopen
                // bEnableEvents.
                MessageBox.Show($"CallBack_GralCallBack: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which owns LargeImageCollection, before the base form
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon page with the Importar Excel and Aplicar buttons, the read-only grid
        /// with its RFC, Status and Message columns (Status drawn with custom check images), and
        /// the Origen combo with its three items. The combo's layout item is disabled, so users
        /// cannot change Origen from the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xANC720010));
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.LoadExcelbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ApplyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ImportgridControl = new DevExpress.XtraGrid.GridControl();
            this.ImportgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RFCgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EstatusgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.MensajegridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OrigenComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.OrigenlayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.LargeImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImportgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportgridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrigenComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrigenlayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LargeImageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ApplyBarButtonItem,
            this.LoadExcelbarButtonItem});
            this.RibbonControl.LargeImages = this.LargeImageCollection;
            this.RibbonControl.MaxItemId = 12;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(800, 130);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.layoutControl1);
            this.ClientPanel.Location = new System.Drawing.Point(0, 130);
            this.ClientPanel.Size = new System.Drawing.Size(800, 438);
            // 
            // GeneralSmallImageCollection
            // 
            this.GeneralSmallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("GeneralSmallImageCollection.ImageStream")));
            this.GeneralSmallImageCollection.Images.SetKeyName(0, "exit_24_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(1, "user_32.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(2, "win_32_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(3, "Help.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(4, "1412975925_Revert.png");
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "General";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.LoadExcelbarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.ApplyBarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "General";
            // 
            // LoadExcelbarButtonItem
            // 
            this.LoadExcelbarButtonItem.Caption = "Importar Excel";
            this.LoadExcelbarButtonItem.Id = 11;
            this.LoadExcelbarButtonItem.ImageOptions.LargeImageIndex = 0;
            this.LoadExcelbarButtonItem.Name = "LoadExcelbarButtonItem";
            this.LoadExcelbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadExcelbarButtonItem_ItemClick);
            // 
            // ApplyBarButtonItem
            // 
            this.ApplyBarButtonItem.Caption = "Aplicar";
            this.ApplyBarButtonItem.Id = 10;
            this.ApplyBarButtonItem.ImageOptions.LargeImageIndex = 2;
            this.ApplyBarButtonItem.Name = "ApplyBarButtonItem";
            this.ApplyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyBarButtonItem_ItemClick);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ImportgridControl);
            this.layoutControl1.Controls.Add(this.OrigenComboBoxEdit);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(800, 438);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ImportgridControl
            // 
            this.ImportgridControl.Location = new System.Drawing.Point(12, 44);
            this.ImportgridControl.MainView = this.ImportgridView;
            this.ImportgridControl.MenuManager = this.RibbonControl;
            this.ImportgridControl.Name = "ImportgridControl";
            this.ImportgridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.ImportgridControl.Size = new System.Drawing.Size(776, 382);
            this.ImportgridControl.TabIndex = 5;
            this.ImportgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ImportgridView});
            // 
            // ImportgridView
            // 
            this.ImportgridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.RFCgridColumn,
            this.EstatusgridColumn,
            this.MensajegridColumn});
            this.ImportgridView.GridControl = this.ImportgridControl;
            this.ImportgridView.Name = "ImportgridView";
            this.ImportgridView.OptionsBehavior.Editable = false;
            this.ImportgridView.OptionsBehavior.ReadOnly = true;
            this.ImportgridView.OptionsView.ShowGroupPanel = false;
            this.ImportgridView.OptionsView.ShowViewCaption = true;
            this.ImportgridView.ViewCaption = "Lista de RFC";
            // 
            // RFCgridColumn
            // 
            this.RFCgridColumn.Caption = "RFC";
            this.RFCgridColumn.FieldName = "RFC";
            this.RFCgridColumn.Name = "RFCgridColumn";
            this.RFCgridColumn.Visible = true;
            this.RFCgridColumn.VisibleIndex = 0;
            // 
            // EstatusgridColumn
            // 
            this.EstatusgridColumn.Caption = "Estatus";
            this.EstatusgridColumn.ColumnEdit = this.repositoryItemCheckEdit1;
            this.EstatusgridColumn.FieldName = "Status";
            this.EstatusgridColumn.Name = "EstatusgridColumn";
            this.EstatusgridColumn.Visible = true;
            this.EstatusgridColumn.VisibleIndex = 1;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Custom;
            this.repositoryItemCheckEdit1.ImageOptions.ImageChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit1.ImageOptions.ImageChecked")));
            this.repositoryItemCheckEdit1.ImageOptions.ImageGrayed = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit1.ImageOptions.ImageGrayed")));
            this.repositoryItemCheckEdit1.ImageOptions.ImageUnchecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit1.ImageOptions.ImageUnchecked")));
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // MensajegridColumn
            // 
            this.MensajegridColumn.Caption = "Mensaje";
            this.MensajegridColumn.FieldName = "Message";
            this.MensajegridColumn.Name = "MensajegridColumn";
            this.MensajegridColumn.Visible = true;
            this.MensajegridColumn.VisibleIndex = 2;
            // 
            // OrigenComboBoxEdit
            // 
            this.OrigenComboBoxEdit.Location = new System.Drawing.Point(47, 12);
            this.OrigenComboBoxEdit.MenuManager = this.RibbonControl;
            this.OrigenComboBoxEdit.Name = "OrigenComboBoxEdit";
            this.OrigenComboBoxEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.White;
            this.OrigenComboBoxEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.OrigenComboBoxEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.OrigenComboBoxEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.OrigenComboBoxEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.OrigenComboBoxEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.OrigenComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.OrigenComboBoxEdit.Properties.Items.AddRange(new object[] {
            "Clientes",
            "Proveedores",
            "Acreedores"});
            this.OrigenComboBoxEdit.Properties.ReadOnly = true;
            this.OrigenComboBoxEdit.Properties.UseReadOnlyAppearance = false;
            this.OrigenComboBoxEdit.Size = new System.Drawing.Size(215, 20);
            this.OrigenComboBoxEdit.StyleController = this.layoutControl1;
            this.OrigenComboBoxEdit.TabIndex = 4;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.OrigenlayoutControlItem,
            this.emptySpaceItem1,
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(800, 438);
            this.Root.TextVisible = false;
            // 
            // OrigenlayoutControlItem
            // 
            this.OrigenlayoutControlItem.Control = this.OrigenComboBoxEdit;
            this.OrigenlayoutControlItem.Enabled = false;
            this.OrigenlayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.OrigenlayoutControlItem.MaxSize = new System.Drawing.Size(254, 24);
            this.OrigenlayoutControlItem.MinSize = new System.Drawing.Size(254, 24);
            this.OrigenlayoutControlItem.Name = "OrigenlayoutControlItem";
            this.OrigenlayoutControlItem.OptionsPrint.AppearanceItem.ForeColor = System.Drawing.Color.Black;
            this.OrigenlayoutControlItem.OptionsPrint.AppearanceItem.Options.UseForeColor = true;
            this.OrigenlayoutControlItem.OptionsPrint.AppearanceItemControl.ForeColor = System.Drawing.Color.Black;
            this.OrigenlayoutControlItem.OptionsPrint.AppearanceItemControl.Options.UseForeColor = true;
            this.OrigenlayoutControlItem.OptionsPrint.AppearanceItemText.ForeColor = System.Drawing.Color.Black;
            this.OrigenlayoutControlItem.OptionsPrint.AppearanceItemText.Options.UseForeColor = true;
            this.OrigenlayoutControlItem.Size = new System.Drawing.Size(254, 24);
            this.OrigenlayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.OrigenlayoutControlItem.Text = "Origen";
            this.OrigenlayoutControlItem.TextSize = new System.Drawing.Size(32, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(254, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(526, 24);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ImportgridControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(780, 394);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // LargeImageCollection
            // 
            this.LargeImageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.LargeImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("LargeImageCollection.ImageStream")));
            this.LargeImageCollection.InsertImage(global::AuditaNETFenreVik.Properties.Resources._2, "_2", typeof(global::AuditaNETFenreVik.Properties.Resources), 0);
            this.LargeImageCollection.Images.SetKeyName(0, "_2");
            this.LargeImageCollection.InsertImage(global::AuditaNETFenreVik.Properties.Resources._28, "_28", typeof(global::AuditaNETFenreVik.Properties.Resources), 1);
            this.LargeImageCollection.Images.SetKeyName(1, "_28");
            this.LargeImageCollection.Images.SetKeyName(2, "apply_32x32.png");
            // 
            // xANC720010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 599);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xANC720010.IconOptions.Icon")));
            this.Name = "xANC720010";
            this.Text = "Actualizar Origen de Comprobantes";
            this.Load += new System.EventHandler(this.xANC720010_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImportgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportgridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrigenComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrigenlayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LargeImageCollection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
