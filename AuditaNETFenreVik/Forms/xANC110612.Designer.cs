using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AuditaNETFenreVik.Forms
{
    partial class xANC110612 
    {
        /// <summary>
        ///    Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.Ribbon.RibbonPage RibbonPage1;
        /// <summary>
        /// Panel1, the tax ID list, is the side that collapses. The grid in Panel2 keeps the
        /// remaining width after the 255-pixel splitter.
        /// </summary>
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl ImportGrid2Control1;
        /// <summary>
        /// Read-only view. GroupCount 2 groups rows by the first two sort columns, ORIGEN and then
        /// TIPOCOMPROBANTE, so changing the sort order changes the grouping. Group footers always
        /// show currency sums of TOTAL, SUBTOTAL, DESCUENTO, MONTOPAGO and IVA.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView ImportGrid1View;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Multiline box for the pasted tax IDs. Input is forced to upper case and capped at 19000
        /// characters, so a longer paste is cut off.
        /// </summary>
        private TextBox textBoxListaValores;
        private DevExpress.XtraEditors.SimpleButton btnLimpiar;
        /// <summary>
        /// Large ribbon images are chosen by index. For example, index 0 is xml.png and index 8 is
        /// calendar_month.png, so inserting or reordering images shifts the icons on the buttons.
        /// </summary>
        private DevExpress.Utils.ImageCollection Largeimage;
        /// <summary>
        /// Its footer counts rows, so the count follows the active filter.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn IDgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ORIGENgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SERIEgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FOLIOgridColumn;
        /// <summary>
        /// Bound to the FECHAFACTURACION field, not a field named after the column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn FECHAEMISIONgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FECHAGENERACIONPOLIZAgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FECHATIMBRADOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RFCEMISORgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RAZONSOCIALEMISORgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RFCRECEPTORgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RAZONSOCIALRECEPTORgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UUIDgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FECHAPAGOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MONTOPAGOgridColumn;
        /// <summary>
        /// Its footer sum uses "{0:#.##}", not currency. A total of 1234.5 shows as "1234.5", and a
        /// total of 0 shows as blank.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn DESCUENTOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TOTALgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MONEDAgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TIPOCAMBIOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn VERSIONgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FORMADEPAGOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn METODODEPAGOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AGRUPACIONIDgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TIPOCOMPROBANTEgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SUBTOTALgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn IVAgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CANCELADOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn INFORMACIONgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ISVALIDgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ANIOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CANCELADOCONTABILIZADOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CLAVENOMINAgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn IDPDFgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MESgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn PERIODICIDADPAGOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn POLIZAGENERADAgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TIPONOMINAgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ACUSECANCELADOgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ISHPORCENTAJEgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ISHIMPORTEgridColumn;
        /// <summary>
        /// Shows the "Nombre" lookup column. It is read-only, and a null value displays as a single
        /// space instead of text.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit AgrupacionRepositoryItemLookUpEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit RPTRepositoryItemLookUpEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsCancelledRepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsValidRepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PolizaGeneradaRepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit RepositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPage OpcionesribbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup VisoresribbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup DownloadsribbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ToolsribbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup OptionsribbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem SeleccionarSINFbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem VerXMLbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem VerPrintFormatBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem AgrupacionBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem CambiarañoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem CancelarbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ShowCancelledbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ShowInfobarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ExpandbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ColapsebarButtonItem;
        private DevExpress.XtraBars.BarButtonItem FilterbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem SearchbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ExportExcelbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem PrintPreviewbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DownLoadPDFbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ExportarEspiritbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem TrabajadoresEspiritbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DesmarcarPolizaBarButtonItem;
        /// <summary>
        /// Hidden at start, like the groups page group, and its only button is also set to Never.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ValidacionesRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem ValidarVsSATBarButtonItem;
        /// <summary>
        /// This group starts hidden, so its buttons appear only if code shows the group.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup GruposRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem CrearGrupoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem VerGruposBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ReportesBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem SelectSINFBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem VerACBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DownloadXMLbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DescargarACBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem VerPDFBarButtonItem;
        /// <summary>
        /// Has the highest item id, 39. The ribbon's MaxItemId is 40, so a new bar item must take
        /// 40 or above to stay unique.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem BuscarbarButtonItem;
        /// <summary>
        /// Shows WaitForm1 over this form while long operations run.
        /// </summary>
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;

        #region Windows Form Designer generated code

        /// <summary>
        ///    Required method for Designer support - do not modify
        ///    the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xANC110612));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            this.RibbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.textBoxListaValores = new System.Windows.Forms.TextBox();
            this.btnLimpiar = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.ImportGrid2Control1 = new DevExpress.XtraGrid.GridControl();
            this.ImportGrid1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.IDgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ORIGENgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SERIEgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FOLIOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FECHAEMISIONgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FECHAGENERACIONPOLIZAgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FECHATIMBRADOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RFCEMISORgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RAZONSOCIALEMISORgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RFCRECEPTORgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RAZONSOCIALRECEPTORgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UUIDgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FECHAPAGOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MONTOPAGOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DESCUENTOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TOTALgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MONEDAgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TIPOCAMBIOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VERSIONgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FORMADEPAGOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.METODODEPAGOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AGRUPACIONIDgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TIPOCOMPROBANTEgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SUBTOTALgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IVAgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CANCELADOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.INFORMACIONgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ISVALIDgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ANIOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CANCELADOCONTABILIZADOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CLAVENOMINAgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IDPDFgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MESgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PERIODICIDADPAGOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.POLIZAGENERADAgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TIPONOMINAgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ACUSECANCELADOgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ISHPORCENTAJEgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ISHIMPORTEgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AgrupacionRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.RPTRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.IsCancelledRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.RepositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.IsValidRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.PolizaGeneradaRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.OpcionesribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.VisoresribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.SelectSINFBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.VerXMLbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.VerPDFBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.VerPrintFormatBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.VerACBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DownloadsribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.DownloadXMLbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DownLoadPDFbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DescargarACBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.GruposRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.CrearGrupoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.VerGruposBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ToolsribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.AgrupacionBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CambiarañoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ReportesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CancelarbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ShowCancelledbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ShowInfobarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExportarEspiritbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.TrabajadoresEspiritbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DesmarcarPolizaBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ValidacionesRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ValidarVsSATBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.OptionsribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ExpandbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ColapsebarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.FilterbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.SearchbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExportExcelbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.PrintPreviewbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.BuscarbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.SeleccionarSINFbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.Largeimage = new DevExpress.Utils.ImageCollection(this.components);
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            this.OrigenlabelControl = new DevExpress.XtraEditors.LabelControl();
            this.SearchSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.LabelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.FechaInicialDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.FechaFinalDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.UsarRangoFechascheckBox = new System.Windows.Forms.CheckBox();
            this.BusquedaPorcomboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImportGrid2Control1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportGrid1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AgrupacionRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RPTRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCancelledRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsValidRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolizaGeneradaRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Largeimage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BusquedaPorcomboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.SeleccionarSINFbarButtonItem,
            this.VerXMLbarButtonItem,
            this.VerPrintFormatBarButtonItem,
            this.DownloadXMLbarButtonItem,
            this.AgrupacionBarButtonItem,
            this.CambiarañoBarButtonItem,
            this.CancelarbarButtonItem,
            this.ShowCancelledbarButtonItem,
            this.ShowInfobarButtonItem,
            this.ExpandbarButtonItem,
            this.ColapsebarButtonItem,
            this.FilterbarButtonItem,
            this.SearchbarButtonItem,
            this.ExportExcelbarButtonItem,
            this.PrintPreviewbarButtonItem,
            this.DownLoadPDFbarButtonItem,
            this.ExportarEspiritbarButtonItem,
            this.TrabajadoresEspiritbarButtonItem,
            this.ValidarVsSATBarButtonItem,
            this.DesmarcarPolizaBarButtonItem,
            this.VerGruposBarButtonItem,
            this.CrearGrupoBarButtonItem,
            this.ReportesBarButtonItem,
            this.SelectSINFBarButtonItem,
            this.VerACBarButtonItem,
            this.DescargarACBarButtonItem,
            this.VerPDFBarButtonItem,
            this.BuscarbarButtonItem});
            this.RibbonControl.LargeImages = this.Largeimage;
            this.RibbonControl.MaxItemId = 40;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.OpcionesribbonPage});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(1326, 141);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.BusquedaPorcomboBoxEdit);
            this.ClientPanel.Controls.Add(this.UsarRangoFechascheckBox);
            this.ClientPanel.Controls.Add(this.labelControl4);
            this.ClientPanel.Controls.Add(this.LabelControl2);
            this.ClientPanel.Controls.Add(this.LabelControl1);
            this.ClientPanel.Controls.Add(this.FechaInicialDateEdit);
            this.ClientPanel.Controls.Add(this.FechaFinalDateEdit);
            this.ClientPanel.Controls.Add(this.OrigenlabelControl);
            this.ClientPanel.Controls.Add(this.splitContainerControl1);
            this.ClientPanel.Controls.Add(this.SearchSimpleButton);
            this.ClientPanel.Location = new System.Drawing.Point(0, 141);
            this.ClientPanel.Size = new System.Drawing.Size(1326, 462);
            this.ClientPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ClientPanel_Paint);
            // 
            // GeneralSmallImageCollection
            // 
            this.GeneralSmallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("GeneralSmallImageCollection.ImageStream")));
            this.GeneralSmallImageCollection.Images.SetKeyName(0, "exit_24_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(1, "user_32.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(2, "win_32_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(3, "Help.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(4, "1412975925_Revert.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(5, "filter.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(6, "toggle_collapse_alt.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(7, "toggle_expand_alt.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(8, "download.png");
            // 
            // RibbonPage1
            // 
            this.RibbonPage1.Name = "RibbonPage1";
            this.RibbonPage1.Text = "Opciones";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 32);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.panelControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.ImportGrid2Control1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1326, 427);
            this.splitContainerControl1.SplitterPosition = 255;
            this.splitContainerControl1.TabIndex = 18;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.textBoxListaValores);
            this.panelControl1.Controls.Add(this.btnLimpiar);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(254, 427);
            this.panelControl1.TabIndex = 5;
            // 
            // textBoxListaValores
            // 
            this.textBoxListaValores.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxListaValores.Location = new System.Drawing.Point(11, 66);
            this.textBoxListaValores.MaxLength = 19000;
            this.textBoxListaValores.Multiline = true;
            this.textBoxListaValores.Name = "textBoxListaValores";
            this.textBoxListaValores.Size = new System.Drawing.Size(235, 360);
            this.textBoxListaValores.TabIndex = 5;
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLimpiar.Location = new System.Drawing.Point(11, 33);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new System.Drawing.Size(237, 27);
            toolTipTitleItem1.Text = "Limpiar";
            superToolTip1.Items.Add(toolTipTitleItem1);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Boton para limpiar la lista de RFCs";
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "RalleNia";
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnLimpiar.SuperTip = superToolTip1;
            this.btnLimpiar.TabIndex = 3;
            this.btnLimpiar.Text = "Limpiar";
            this.btnLimpiar.Click += new System.EventHandler(this.btnLimpiar_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(11, 14);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(74, 13);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Buscar RFC\'s:";
            // 
            // ImportGrid2Control1
            // 
            this.ImportGrid2Control1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.ImportGrid2Control1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.ImportGrid2Control1.Location = new System.Drawing.Point(0, 0);
            this.ImportGrid2Control1.MainView = this.ImportGrid1View;
            this.ImportGrid2Control1.MenuManager = this.RibbonControl;
            this.ImportGrid2Control1.Name = "ImportGrid2Control1";
            this.ImportGrid2Control1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.AgrupacionRepositoryItemLookUpEdit,
            this.RPTRepositoryItemLookUpEdit,
            this.IsCancelledRepositoryItemCheckEdit,
            this.RepositoryItemMemoEdit1,
            this.IsValidRepositoryItemCheckEdit,
            this.PolizaGeneradaRepositoryItemCheckEdit,
            this.repositoryItemCheckEdit1});
            this.ImportGrid2Control1.Size = new System.Drawing.Size(1061, 427);
            this.ImportGrid2Control1.TabIndex = 16;
            this.ImportGrid2Control1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ImportGrid1View});
            this.ImportGrid2Control1.Click += new System.EventHandler(this.ImportGrid2Control1_Click);
            // 
            // ImportGrid1View
            // 
            this.ImportGrid1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.IDgridColumn,
            this.ORIGENgridColumn,
            this.SERIEgridColumn,
            this.FOLIOgridColumn,
            this.FECHAEMISIONgridColumn,
            this.FECHAGENERACIONPOLIZAgridColumn,
            this.FECHATIMBRADOgridColumn,
            this.RFCEMISORgridColumn,
            this.RAZONSOCIALEMISORgridColumn,
            this.RFCRECEPTORgridColumn,
            this.RAZONSOCIALRECEPTORgridColumn,
            this.UUIDgridColumn,
            this.FECHAPAGOgridColumn,
            this.MONTOPAGOgridColumn,
            this.DESCUENTOgridColumn,
            this.TOTALgridColumn,
            this.MONEDAgridColumn,
            this.TIPOCAMBIOgridColumn,
            this.VERSIONgridColumn,
            this.FORMADEPAGOgridColumn,
            this.METODODEPAGOgridColumn,
            this.AGRUPACIONIDgridColumn,
            this.TIPOCOMPROBANTEgridColumn,
            this.SUBTOTALgridColumn,
            this.IVAgridColumn,
            this.CANCELADOgridColumn,
            this.INFORMACIONgridColumn,
            this.ISVALIDgridColumn,
            this.ANIOgridColumn,
            this.CANCELADOCONTABILIZADOgridColumn,
            this.CLAVENOMINAgridColumn,
            this.IDPDFgridColumn,
            this.MESgridColumn,
            this.PERIODICIDADPAGOgridColumn,
            this.POLIZAGENERADAgridColumn,
            this.TIPONOMINAgridColumn,
            this.ACUSECANCELADOgridColumn,
            this.ISHPORCENTAJEgridColumn,
            this.ISHIMPORTEgridColumn});
            this.ImportGrid1View.CustomizationFormBounds = new System.Drawing.Rectangle(816, 516, 208, 168);
            this.ImportGrid1View.GridControl = this.ImportGrid2Control1;
            this.ImportGrid1View.GroupCount = 2;
            this.ImportGrid1View.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TOTAL", this.TOTALgridColumn, "{0:C}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SUBTOTAL", this.SUBTOTALgridColumn, "{0:C}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "DESCUENTO", this.DESCUENTOgridColumn, "{0:C}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "MONTOPAGO", this.MONTOPAGOgridColumn, "{0:C}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "IVA", this.IVAgridColumn, "{0:C}")});
            this.ImportGrid1View.Name = "ImportGrid1View";
            this.ImportGrid1View.OptionsBehavior.Editable = false;
            this.ImportGrid1View.OptionsBehavior.ReadOnly = true;
            this.ImportGrid1View.OptionsView.ColumnAutoWidth = false;
            this.ImportGrid1View.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.ImportGrid1View.OptionsView.ShowFooter = true;
            this.ImportGrid1View.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.ORIGENgridColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.TIPOCOMPROBANTEgridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.ImportGrid1View.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.ImportGrid1View_RowStyle);
            this.ImportGrid1View.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.ImportGrid1View_CustomSummaryCalculate);
            this.ImportGrid1View.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.ImportGrid1View_CustomColumnDisplayText);
            this.ImportGrid1View.Layout += new System.EventHandler(this.ImportGrid1View_Layout);
            // 
            // IDgridColumn
            // 
            this.IDgridColumn.Caption = "Id";
            this.IDgridColumn.FieldName = "ID";
            this.IDgridColumn.Name = "IDgridColumn";
            this.IDgridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "ID", "{0}")});
            this.IDgridColumn.Visible = true;
            this.IDgridColumn.VisibleIndex = 0;
            // 
            // ORIGENgridColumn
            // 
            this.ORIGENgridColumn.Caption = "Origen";
            this.ORIGENgridColumn.FieldName = "ORIGEN";
            this.ORIGENgridColumn.Name = "ORIGENgridColumn";
            this.ORIGENgridColumn.Visible = true;
            this.ORIGENgridColumn.VisibleIndex = 1;
            // 
            // SERIEgridColumn
            // 
            this.SERIEgridColumn.Caption = "Serie";
            this.SERIEgridColumn.FieldName = "SERIE";
            this.SERIEgridColumn.Name = "SERIEgridColumn";
            this.SERIEgridColumn.Visible = true;
            this.SERIEgridColumn.VisibleIndex = 1;
            // 
            // FOLIOgridColumn
            // 
            this.FOLIOgridColumn.Caption = "Folio";
            this.FOLIOgridColumn.FieldName = "FOLIO";
            this.FOLIOgridColumn.Name = "FOLIOgridColumn";
            this.FOLIOgridColumn.Visible = true;
            this.FOLIOgridColumn.VisibleIndex = 2;
            // 
            // FECHAEMISIONgridColumn
            // 
            this.FECHAEMISIONgridColumn.Caption = "Fecha Emisión";
            this.FECHAEMISIONgridColumn.FieldName = "FECHAFACTURACION";
            this.FECHAEMISIONgridColumn.Name = "FECHAEMISIONgridColumn";
            this.FECHAEMISIONgridColumn.Visible = true;
            this.FECHAEMISIONgridColumn.VisibleIndex = 3;
            // 
            // FECHAGENERACIONPOLIZAgridColumn
            // 
            this.FECHAGENERACIONPOLIZAgridColumn.Caption = "Fecha Generacion poliza";
            this.FECHAGENERACIONPOLIZAgridColumn.FieldName = "FECHAGENERACIONPOLIZA";
            this.FECHAGENERACIONPOLIZAgridColumn.Name = "FECHAGENERACIONPOLIZAgridColumn";
            // 
            // FECHATIMBRADOgridColumn
            // 
            this.FECHATIMBRADOgridColumn.Caption = "Fecha Timbrado";
            this.FECHATIMBRADOgridColumn.FieldName = "FECHATIMBRADO";
            this.FECHATIMBRADOgridColumn.Name = "FECHATIMBRADOgridColumn";
            this.FECHATIMBRADOgridColumn.Visible = true;
            this.FECHATIMBRADOgridColumn.VisibleIndex = 4;
            // 
            // RFCEMISORgridColumn
            // 
            this.RFCEMISORgridColumn.Caption = "RFC Emisor";
            this.RFCEMISORgridColumn.FieldName = "RFCEMISOR";
            this.RFCEMISORgridColumn.Name = "RFCEMISORgridColumn";
            // 
            // RAZONSOCIALEMISORgridColumn
            // 
            this.RAZONSOCIALEMISORgridColumn.Caption = "Razon Social Emisor";
            this.RAZONSOCIALEMISORgridColumn.FieldName = "RAZONSOCIALEMISOR";
            this.RAZONSOCIALEMISORgridColumn.Name = "RAZONSOCIALEMISORgridColumn";
            this.RAZONSOCIALEMISORgridColumn.Width = 125;
            // 
            // RFCRECEPTORgridColumn
            // 
            this.RFCRECEPTORgridColumn.Caption = "RFC Receptor";
            this.RFCRECEPTORgridColumn.FieldName = "RFCRECEPTOR";
            this.RFCRECEPTORgridColumn.Name = "RFCRECEPTORgridColumn";
            this.RFCRECEPTORgridColumn.Visible = true;
            this.RFCRECEPTORgridColumn.VisibleIndex = 5;
            // 
            // RAZONSOCIALRECEPTORgridColumn
            // 
            this.RAZONSOCIALRECEPTORgridColumn.Caption = "Razon Social Receptor";
            this.RAZONSOCIALRECEPTORgridColumn.FieldName = "RAZONSOCIALRECEPTOR";
            this.RAZONSOCIALRECEPTORgridColumn.Name = "RAZONSOCIALRECEPTORgridColumn";
            this.RAZONSOCIALRECEPTORgridColumn.Visible = true;
            this.RAZONSOCIALRECEPTORgridColumn.VisibleIndex = 6;
            // 
            // UUIDgridColumn
            // 
            this.UUIDgridColumn.Caption = "UUID";
            this.UUIDgridColumn.FieldName = "UUID";
            this.UUIDgridColumn.Name = "UUIDgridColumn";
            this.UUIDgridColumn.Visible = true;
            this.UUIDgridColumn.VisibleIndex = 7;
            // 
            // FECHAPAGOgridColumn
            // 
            this.FECHAPAGOgridColumn.Caption = "Fecha De Pago";
            this.FECHAPAGOgridColumn.FieldName = "FECHAPAGO";
            this.FECHAPAGOgridColumn.Name = "FECHAPAGOgridColumn";
            // 
            // MONTOPAGOgridColumn
            // 
            this.MONTOPAGOgridColumn.Caption = "Monto De Pago";
            this.MONTOPAGOgridColumn.DisplayFormat.FormatString = "C";
            this.MONTOPAGOgridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.MONTOPAGOgridColumn.FieldName = "MONTOPAGO";
            this.MONTOPAGOgridColumn.GroupFormat.FormatString = "C";
            this.MONTOPAGOgridColumn.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.MONTOPAGOgridColumn.Name = "MONTOPAGOgridColumn";
            this.MONTOPAGOgridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "MONTOPAGO", "{0:C}")});
            // 
            // DESCUENTOgridColumn
            // 
            this.DESCUENTOgridColumn.Caption = "Descuento";
            this.DESCUENTOgridColumn.FieldName = "DESCUENTO";
            this.DESCUENTOgridColumn.Name = "DESCUENTOgridColumn";
            this.DESCUENTOgridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "DESCUENTO", "{0:#.##}")});
            this.DESCUENTOgridColumn.Visible = true;
            this.DESCUENTOgridColumn.VisibleIndex = 8;
            // 
            // TOTALgridColumn
            // 
            this.TOTALgridColumn.Caption = "Total";
            this.TOTALgridColumn.DisplayFormat.FormatString = "C";
            this.TOTALgridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.TOTALgridColumn.FieldName = "TOTAL";
            this.TOTALgridColumn.GroupFormat.FormatString = "C";
            this.TOTALgridColumn.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.TOTALgridColumn.Name = "TOTALgridColumn";
            this.TOTALgridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TOTAL", "{0:C}")});
            this.TOTALgridColumn.Visible = true;
            this.TOTALgridColumn.VisibleIndex = 9;
            // 
            // MONEDAgridColumn
            // 
            this.MONEDAgridColumn.Caption = "Moneda";
            this.MONEDAgridColumn.FieldName = "MONEDA";
            this.MONEDAgridColumn.Name = "MONEDAgridColumn";
            this.MONEDAgridColumn.Visible = true;
            this.MONEDAgridColumn.VisibleIndex = 10;
            // 
            // TIPOCAMBIOgridColumn
            // 
            this.TIPOCAMBIOgridColumn.Caption = "Tipo de Cambio";
            this.TIPOCAMBIOgridColumn.FieldName = "TIPOCAMBIO";
            this.TIPOCAMBIOgridColumn.Name = "TIPOCAMBIOgridColumn";
            this.TIPOCAMBIOgridColumn.Visible = true;
            this.TIPOCAMBIOgridColumn.VisibleIndex = 11;
            // 
            // VERSIONgridColumn
            // 
            this.VERSIONgridColumn.Caption = "Versión";
            this.VERSIONgridColumn.FieldName = "VERSION";
            this.VERSIONgridColumn.Name = "VERSIONgridColumn";
            this.VERSIONgridColumn.Visible = true;
            this.VERSIONgridColumn.VisibleIndex = 12;
            // 
            // FORMADEPAGOgridColumn
            // 
            this.FORMADEPAGOgridColumn.Caption = "Forma de Pago";
            this.FORMADEPAGOgridColumn.FieldName = "FORMADEPAGO";
            this.FORMADEPAGOgridColumn.Name = "FORMADEPAGOgridColumn";
            this.FORMADEPAGOgridColumn.Visible = true;
            this.FORMADEPAGOgridColumn.VisibleIndex = 13;
            // 
            // METODODEPAGOgridColumn
            // 
            this.METODODEPAGOgridColumn.Caption = "Método De Pago";
            this.METODODEPAGOgridColumn.FieldName = "METODODEPAGO";
            this.METODODEPAGOgridColumn.Name = "METODODEPAGOgridColumn";
            this.METODODEPAGOgridColumn.Visible = true;
            this.METODODEPAGOgridColumn.VisibleIndex = 14;
            // 
            // AGRUPACIONIDgridColumn
            // 
            this.AGRUPACIONIDgridColumn.Caption = "Agrupacion Id";
            this.AGRUPACIONIDgridColumn.FieldName = "AGRUPACIONID";
            this.AGRUPACIONIDgridColumn.Name = "AGRUPACIONIDgridColumn";
            // 
            // TIPOCOMPROBANTEgridColumn
            // 
            this.TIPOCOMPROBANTEgridColumn.Caption = "Tipo Comprobante";
            this.TIPOCOMPROBANTEgridColumn.FieldName = "TIPOCOMPROBANTE";
            this.TIPOCOMPROBANTEgridColumn.Name = "TIPOCOMPROBANTEgridColumn";
            this.TIPOCOMPROBANTEgridColumn.Visible = true;
            this.TIPOCOMPROBANTEgridColumn.VisibleIndex = 12;
            // 
            // SUBTOTALgridColumn
            // 
            this.SUBTOTALgridColumn.Caption = "SubTotal";
            this.SUBTOTALgridColumn.DisplayFormat.FormatString = "C";
            this.SUBTOTALgridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.SUBTOTALgridColumn.FieldName = "SUBTOTAL";
            this.SUBTOTALgridColumn.GroupFormat.FormatString = "C";
            this.SUBTOTALgridColumn.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.SUBTOTALgridColumn.Name = "SUBTOTALgridColumn";
            this.SUBTOTALgridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SUBTOTAL", "{0:C}")});
            // 
            // IVAgridColumn
            // 
            this.IVAgridColumn.Caption = "IVA";
            this.IVAgridColumn.DisplayFormat.FormatString = "C";
            this.IVAgridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.IVAgridColumn.FieldName = "IVA";
            this.IVAgridColumn.GroupFormat.FormatString = "C";
            this.IVAgridColumn.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.IVAgridColumn.Name = "IVAgridColumn";
            this.IVAgridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "IVA", "{0:C}")});
            // 
            // CANCELADOgridColumn
            // 
            this.CANCELADOgridColumn.Caption = "Cancelado";
            this.CANCELADOgridColumn.FieldName = "CANCELADO";
            this.CANCELADOgridColumn.Name = "CANCELADOgridColumn";
            // 
            // INFORMACIONgridColumn
            // 
            this.INFORMACIONgridColumn.Caption = "Informacion";
            this.INFORMACIONgridColumn.FieldName = "INFORMACION";
            this.INFORMACIONgridColumn.Name = "INFORMACIONgridColumn";
            // 
            // ISVALIDgridColumn
            // 
            this.ISVALIDgridColumn.Caption = "Is Valid";
            this.ISVALIDgridColumn.FieldName = "ISVALID";
            this.ISVALIDgridColumn.Name = "ISVALIDgridColumn";
            // 
            // ANIOgridColumn
            // 
            this.ANIOgridColumn.Caption = "Año";
            this.ANIOgridColumn.FieldName = "ANIO";
            this.ANIOgridColumn.Name = "ANIOgridColumn";
            // 
            // CANCELADOCONTABILIZADOgridColumn
            // 
            this.CANCELADOCONTABILIZADOgridColumn.Caption = "Cancelado Contabilizado";
            this.CANCELADOCONTABILIZADOgridColumn.FieldName = "CANCELADOCONTABILIZADO";
            this.CANCELADOCONTABILIZADOgridColumn.Name = "CANCELADOCONTABILIZADOgridColumn";
            // 
            // CLAVENOMINAgridColumn
            // 
            this.CLAVENOMINAgridColumn.Caption = "Clave Nomina";
            this.CLAVENOMINAgridColumn.FieldName = "CLAVENOMINA";
            this.CLAVENOMINAgridColumn.Name = "CLAVENOMINAgridColumn";
            // 
            // IDPDFgridColumn
            // 
            this.IDPDFgridColumn.Caption = "Id PDF";
            this.IDPDFgridColumn.FieldName = "IDPDF";
            this.IDPDFgridColumn.Name = "IDPDFgridColumn";
            // 
            // MESgridColumn
            // 
            this.MESgridColumn.Caption = "Mes";
            this.MESgridColumn.FieldName = "MES";
            this.MESgridColumn.Name = "MESgridColumn";
            // 
            // PERIODICIDADPAGOgridColumn
            // 
            this.PERIODICIDADPAGOgridColumn.Caption = "Periodicidad Pago";
            this.PERIODICIDADPAGOgridColumn.FieldName = "PERIODICIDADPAGO";
            this.PERIODICIDADPAGOgridColumn.Name = "PERIODICIDADPAGOgridColumn";
            // 
            // POLIZAGENERADAgridColumn
            // 
            this.POLIZAGENERADAgridColumn.Caption = "Poliza Generada";
            this.POLIZAGENERADAgridColumn.FieldName = "POLIZAGENERADA";
            this.POLIZAGENERADAgridColumn.Name = "POLIZAGENERADAgridColumn";
            // 
            // TIPONOMINAgridColumn
            // 
            this.TIPONOMINAgridColumn.Caption = "Tipo Nomina";
            this.TIPONOMINAgridColumn.FieldName = "TIPONOMINA";
            this.TIPONOMINAgridColumn.Name = "TIPONOMINAgridColumn";
            // 
            // ACUSECANCELADOgridColumn
            // 
            this.ACUSECANCELADOgridColumn.Caption = "Acuse Cancelado";
            this.ACUSECANCELADOgridColumn.FieldName = "ACUSECANCELADO";
            this.ACUSECANCELADOgridColumn.Name = "ACUSECANCELADOgridColumn";
            // 
            // ISHPORCENTAJEgridColumn
            // 
            this.ISHPORCENTAJEgridColumn.Caption = "ISH Porcentaje";
            this.ISHPORCENTAJEgridColumn.FieldName = "ISHPORCENTAJE";
            this.ISHPORCENTAJEgridColumn.Name = "ISHPORCENTAJEgridColumn";
            // 
            // ISHIMPORTEgridColumn
            // 
            this.ISHIMPORTEgridColumn.Caption = "ISH Importe";
            this.ISHIMPORTEgridColumn.FieldName = "ISHIMPORTE";
            this.ISHIMPORTEgridColumn.Name = "ISHIMPORTEgridColumn";
            // 
            // AgrupacionRepositoryItemLookUpEdit
            // 
            this.AgrupacionRepositoryItemLookUpEdit.AutoHeight = false;
            this.AgrupacionRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.AgrupacionRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Nombre", "Nombre")});
            this.AgrupacionRepositoryItemLookUpEdit.Name = "AgrupacionRepositoryItemLookUpEdit";
            this.AgrupacionRepositoryItemLookUpEdit.NullText = " ";
            this.AgrupacionRepositoryItemLookUpEdit.ReadOnly = true;
            // 
            // RPTRepositoryItemLookUpEdit
            // 
            this.RPTRepositoryItemLookUpEdit.Name = "RPTRepositoryItemLookUpEdit";
            // 
            // IsCancelledRepositoryItemCheckEdit
            // 
            this.IsCancelledRepositoryItemCheckEdit.AutoHeight = false;
            this.IsCancelledRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style14;
            this.IsCancelledRepositoryItemCheckEdit.Name = "IsCancelledRepositoryItemCheckEdit";
            // 
            // RepositoryItemMemoEdit1
            // 
            this.RepositoryItemMemoEdit1.Name = "RepositoryItemMemoEdit1";
            // 
            // IsValidRepositoryItemCheckEdit
            // 
            this.IsValidRepositoryItemCheckEdit.AutoHeight = false;
            this.IsValidRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style14;
            this.IsValidRepositoryItemCheckEdit.Name = "IsValidRepositoryItemCheckEdit";
            // 
            // PolizaGeneradaRepositoryItemCheckEdit
            // 
            this.PolizaGeneradaRepositoryItemCheckEdit.AutoHeight = false;
            this.PolizaGeneradaRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style14;
            this.PolizaGeneradaRepositoryItemCheckEdit.Name = "PolizaGeneradaRepositoryItemCheckEdit";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // OpcionesribbonPage
            // 
            this.OpcionesribbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.VisoresribbonPageGroup,
            this.DownloadsribbonPageGroup,
            this.GruposRibbonPageGroup,
            this.ToolsribbonPageGroup,
            this.ValidacionesRibbonPageGroup,
            this.OptionsribbonPageGroup});
            this.OpcionesribbonPage.Name = "OpcionesribbonPage";
            this.OpcionesribbonPage.Text = "Opcciones";
            // 
            // VisoresribbonPageGroup
            // 
            this.VisoresribbonPageGroup.ItemLinks.Add(this.SelectSINFBarButtonItem);
            this.VisoresribbonPageGroup.ItemLinks.Add(this.VerXMLbarButtonItem);
            this.VisoresribbonPageGroup.ItemLinks.Add(this.VerPDFBarButtonItem);
            this.VisoresribbonPageGroup.ItemLinks.Add(this.VerPrintFormatBarButtonItem);
            this.VisoresribbonPageGroup.ItemLinks.Add(this.VerACBarButtonItem);
            this.VisoresribbonPageGroup.Name = "VisoresribbonPageGroup";
            this.VisoresribbonPageGroup.Text = "Visores";
            // 
            // SelectSINFBarButtonItem
            // 
            this.SelectSINFBarButtonItem.Caption = "Seleccionar";
            this.SelectSINFBarButtonItem.Id = 35;
            this.SelectSINFBarButtonItem.ImageOptions.LargeImage = global::AuditaNETFenreVik.Properties.Resources.Ribbon_Save_32x32;
            this.SelectSINFBarButtonItem.Name = "SelectSINFBarButtonItem";
            this.SelectSINFBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.SelectSINFBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.SelectSINFBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectSINFBarButtonItem_ItemClick);
            // 
            // VerXMLbarButtonItem
            // 
            this.VerXMLbarButtonItem.Caption = "Ver XML";
            this.VerXMLbarButtonItem.Id = 10;
            this.VerXMLbarButtonItem.ImageOptions.LargeImageIndex = 0;
            this.VerXMLbarButtonItem.Name = "VerXMLbarButtonItem";
            this.VerXMLbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VerXMLbarButtonItem_ItemClick);
            // 
            // VerPDFBarButtonItem
            // 
            this.VerPDFBarButtonItem.Caption = "Ver PDF";
            this.VerPDFBarButtonItem.Enabled = false;
            this.VerPDFBarButtonItem.Id = 38;
            this.VerPDFBarButtonItem.ImageOptions.Image = global::AuditaNETFenreVik.Properties.Resources._6;
            this.VerPDFBarButtonItem.Name = "VerPDFBarButtonItem";
            this.VerPDFBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.VerPDFBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.VerPDFBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VerPDFBarButtonItem_ItemClick);
            // 
            // VerPrintFormatBarButtonItem
            // 
            this.VerPrintFormatBarButtonItem.Caption = "Ver Formato";
            this.VerPrintFormatBarButtonItem.Id = 11;
            this.VerPrintFormatBarButtonItem.ImageOptions.LargeImageIndex = 9;
            this.VerPrintFormatBarButtonItem.Name = "VerPrintFormatBarButtonItem";
            this.VerPrintFormatBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VerPrintFormatBarButtonItem_ItemClick);
            // 
            // VerACBarButtonItem
            // 
            this.VerACBarButtonItem.Caption = "Ver XML Acuse";
            this.VerACBarButtonItem.Id = 36;
            this.VerACBarButtonItem.ImageOptions.LargeImage = global::AuditaNETFenreVik.Properties.Resources._5;
            this.VerACBarButtonItem.Name = "VerACBarButtonItem";
            this.VerACBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.VerACBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VerACBarButtonItem_ItemClick);
            // 
            // DownloadsribbonPageGroup
            // 
            this.DownloadsribbonPageGroup.ItemLinks.Add(this.DownloadXMLbarButtonItem);
            this.DownloadsribbonPageGroup.ItemLinks.Add(this.DownLoadPDFbarButtonItem);
            this.DownloadsribbonPageGroup.ItemLinks.Add(this.DescargarACBarButtonItem);
            this.DownloadsribbonPageGroup.Name = "DownloadsribbonPageGroup";
            this.DownloadsribbonPageGroup.Text = "Descargas";
            // 
            // DownloadXMLbarButtonItem
            // 
            this.DownloadXMLbarButtonItem.Caption = "Descargar XML";
            this.DownloadXMLbarButtonItem.Id = 12;
            this.DownloadXMLbarButtonItem.ImageOptions.ImageIndex = 8;
            this.DownloadXMLbarButtonItem.Name = "DownloadXMLbarButtonItem";
            this.DownloadXMLbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DownloadXMLbarButtonItem_ItemClick);
            // 
            // DownLoadPDFbarButtonItem
            // 
            this.DownLoadPDFbarButtonItem.Caption = "Descargar PDF";
            this.DownLoadPDFbarButtonItem.Id = 25;
            this.DownLoadPDFbarButtonItem.ImageOptions.ImageIndex = 8;
            this.DownLoadPDFbarButtonItem.Name = "DownLoadPDFbarButtonItem";
            this.DownLoadPDFbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DownLoadPDFbarButtonItem_ItemClick);
            // 
            // DescargarACBarButtonItem
            // 
            this.DescargarACBarButtonItem.Caption = "Descargar Acuse";
            this.DescargarACBarButtonItem.Id = 37;
            this.DescargarACBarButtonItem.ImageOptions.ImageIndex = 8;
            this.DescargarACBarButtonItem.Name = "DescargarACBarButtonItem";
            this.DescargarACBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.DescargarACBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.DescargarACBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DescargarACBarButtonItem_ItemClick);
            // 
            // GruposRibbonPageGroup
            // 
            this.GruposRibbonPageGroup.ItemLinks.Add(this.CrearGrupoBarButtonItem);
            this.GruposRibbonPageGroup.ItemLinks.Add(this.VerGruposBarButtonItem);
            this.GruposRibbonPageGroup.Name = "GruposRibbonPageGroup";
            this.GruposRibbonPageGroup.Text = "Grupos de UUID";
            this.GruposRibbonPageGroup.Visible = false;
            // 
            // CrearGrupoBarButtonItem
            // 
            this.CrearGrupoBarButtonItem.Caption = "Crear Grupo";
            this.CrearGrupoBarButtonItem.Id = 32;
            this.CrearGrupoBarButtonItem.ImageOptions.Image = global::AuditaNETFenreVik.Properties.Resources._31;
            this.CrearGrupoBarButtonItem.Name = "CrearGrupoBarButtonItem";
            this.CrearGrupoBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.CrearGrupoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CrearGrupoBarButtonItem_ItemClick);
            // 
            // VerGruposBarButtonItem
            // 
            this.VerGruposBarButtonItem.Caption = "Ver Grupos";
            this.VerGruposBarButtonItem.Id = 31;
            this.VerGruposBarButtonItem.ImageOptions.Image = global::AuditaNETFenreVik.Properties.Resources._31;
            this.VerGruposBarButtonItem.Name = "VerGruposBarButtonItem";
            this.VerGruposBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.VerGruposBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VerGruposBarButtonItem_ItemClick);
            // 
            // ToolsribbonPageGroup
            // 
            this.ToolsribbonPageGroup.ItemLinks.Add(this.AgrupacionBarButtonItem);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.CambiarañoBarButtonItem);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.ReportesBarButtonItem);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.CancelarbarButtonItem);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.ShowCancelledbarButtonItem);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.ShowInfobarButtonItem);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.ExportarEspiritbarButtonItem);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.TrabajadoresEspiritbarButtonItem);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.DesmarcarPolizaBarButtonItem);
            this.ToolsribbonPageGroup.Name = "ToolsribbonPageGroup";
            this.ToolsribbonPageGroup.Text = "Herramientas";
            // 
            // AgrupacionBarButtonItem
            // 
            this.AgrupacionBarButtonItem.Caption = "Cambiar Clasificación";
            this.AgrupacionBarButtonItem.Id = 13;
            this.AgrupacionBarButtonItem.ImageOptions.LargeImageIndex = 7;
            this.AgrupacionBarButtonItem.Name = "AgrupacionBarButtonItem";
            this.AgrupacionBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.AgrupacionBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AgrupacionBarButtonItem_ItemClick);
            // 
            // CambiarañoBarButtonItem
            // 
            this.CambiarañoBarButtonItem.Caption = "Cambiar Mes o Año";
            this.CambiarañoBarButtonItem.Id = 14;
            this.CambiarañoBarButtonItem.ImageOptions.LargeImageIndex = 8;
            this.CambiarañoBarButtonItem.Name = "CambiarañoBarButtonItem";
            this.CambiarañoBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.CambiarañoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CambiarañoBarButtonItem_ItemClick);
            // 
            // ReportesBarButtonItem
            // 
            this.ReportesBarButtonItem.Caption = "Reportes";
            this.ReportesBarButtonItem.Id = 33;
            this.ReportesBarButtonItem.ImageOptions.LargeImage = global::AuditaNETFenreVik.Properties.Resources._24;
            this.ReportesBarButtonItem.Name = "ReportesBarButtonItem";
            this.ReportesBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.ReportesBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.ReportesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ReportesBarButtonItem_ItemClick);
            // 
            // CancelarbarButtonItem
            // 
            this.CancelarbarButtonItem.Caption = "Cancelar";
            this.CancelarbarButtonItem.Id = 15;
            this.CancelarbarButtonItem.ImageOptions.LargeImageIndex = 5;
            this.CancelarbarButtonItem.Name = "CancelarbarButtonItem";
            this.CancelarbarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.CancelarbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CancelarbarButtonItem_ItemClick);
            // 
            // ShowCancelledbarButtonItem
            // 
            this.ShowCancelledbarButtonItem.Caption = "Mostrar Canceladas";
            this.ShowCancelledbarButtonItem.Id = 16;
            this.ShowCancelledbarButtonItem.ImageOptions.LargeImageIndex = 6;
            this.ShowCancelledbarButtonItem.Name = "ShowCancelledbarButtonItem";
            this.ShowCancelledbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowCancelledbarButtonItem_ItemClick);
            // 
            // ShowInfobarButtonItem
            // 
            this.ShowInfobarButtonItem.Caption = "Mostrar Información";
            this.ShowInfobarButtonItem.Id = 17;
            this.ShowInfobarButtonItem.ImageOptions.LargeImageIndex = 4;
            this.ShowInfobarButtonItem.Name = "ShowInfobarButtonItem";
            this.ShowInfobarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.ShowInfobarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowInfobarButtonItem_ItemClick);
            // 
            // ExportarEspiritbarButtonItem
            // 
            this.ExportarEspiritbarButtonItem.Caption = "Exportar Espirit";
            this.ExportarEspiritbarButtonItem.Id = 27;
            this.ExportarEspiritbarButtonItem.ImageOptions.LargeImageIndex = 10;
            this.ExportarEspiritbarButtonItem.Name = "ExportarEspiritbarButtonItem";
            this.ExportarEspiritbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportarEspiritbarButtonItem_ItemClick);
            // 
            // TrabajadoresEspiritbarButtonItem
            // 
            this.TrabajadoresEspiritbarButtonItem.Caption = "Trabajadores Espirit";
            this.TrabajadoresEspiritbarButtonItem.Id = 28;
            this.TrabajadoresEspiritbarButtonItem.ImageOptions.LargeImageIndex = 11;
            this.TrabajadoresEspiritbarButtonItem.Name = "TrabajadoresEspiritbarButtonItem";
            this.TrabajadoresEspiritbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TrabajadoresEspiritbarButtonItem_ItemClick);
            // 
            // DesmarcarPolizaBarButtonItem
            // 
            this.DesmarcarPolizaBarButtonItem.Caption = "Desmarcar Póliza";
            this.DesmarcarPolizaBarButtonItem.Id = 30;
            this.DesmarcarPolizaBarButtonItem.ImageOptions.Image = global::AuditaNETFenreVik.Properties.Resources._30;
            this.DesmarcarPolizaBarButtonItem.Name = "DesmarcarPolizaBarButtonItem";
            this.DesmarcarPolizaBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.DesmarcarPolizaBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.DesmarcarPolizaBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DesmarcarPolizaBarButtonItem_ItemClick);
            // 
            // ValidacionesRibbonPageGroup
            // 
            this.ValidacionesRibbonPageGroup.ItemLinks.Add(this.ValidarVsSATBarButtonItem);
            this.ValidacionesRibbonPageGroup.Name = "ValidacionesRibbonPageGroup";
            this.ValidacionesRibbonPageGroup.Text = "Validaciones";
            this.ValidacionesRibbonPageGroup.Visible = false;
            // 
            // ValidarVsSATBarButtonItem
            // 
            this.ValidarVsSATBarButtonItem.Caption = "Validar contra SAT";
            this.ValidarVsSATBarButtonItem.Id = 29;
            this.ValidarVsSATBarButtonItem.ImageOptions.Image = global::AuditaNETFenreVik.Properties.Resources._32;
            this.ValidarVsSATBarButtonItem.Name = "ValidarVsSATBarButtonItem";
            this.ValidarVsSATBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipItem2.Text = "Permite validar la vigencia de la factura ante el SAT";
            superToolTip2.Items.Add(toolTipItem2);
            this.ValidarVsSATBarButtonItem.SuperTip = superToolTip2;
            this.ValidarVsSATBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.ValidarVsSATBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ValidarVsSATBarButtonItem_ItemClick);
            // 
            // OptionsribbonPageGroup
            // 
            this.OptionsribbonPageGroup.ItemLinks.Add(this.ExpandbarButtonItem);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.ColapsebarButtonItem);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.FilterbarButtonItem);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.SearchbarButtonItem);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.ExportExcelbarButtonItem);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.PrintPreviewbarButtonItem);
            this.OptionsribbonPageGroup.Name = "OptionsribbonPageGroup";
            this.OptionsribbonPageGroup.Text = "Opciones Grid";
            // 
            // ExpandbarButtonItem
            // 
            this.ExpandbarButtonItem.Caption = "Expandir";
            this.ExpandbarButtonItem.Id = 19;
            this.ExpandbarButtonItem.ImageOptions.ImageIndex = 7;
            this.ExpandbarButtonItem.Name = "ExpandbarButtonItem";
            this.ExpandbarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.ExpandbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExpandbarButtonItem_ItemClick);
            // 
            // ColapsebarButtonItem
            // 
            this.ColapsebarButtonItem.Caption = "Colapsar";
            this.ColapsebarButtonItem.Id = 20;
            this.ColapsebarButtonItem.ImageOptions.ImageIndex = 6;
            this.ColapsebarButtonItem.Name = "ColapsebarButtonItem";
            this.ColapsebarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.ColapsebarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ColapsebarButtonItem_ItemClick);
            // 
            // FilterbarButtonItem
            // 
            this.FilterbarButtonItem.Caption = "Filtrar";
            this.FilterbarButtonItem.Id = 21;
            this.FilterbarButtonItem.ImageOptions.ImageIndex = 5;
            this.FilterbarButtonItem.Name = "FilterbarButtonItem";
            this.FilterbarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.FilterbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterbarButtonItem_ItemClick);
            // 
            // SearchbarButtonItem
            // 
            this.SearchbarButtonItem.Caption = "Buscar";
            this.SearchbarButtonItem.Id = 22;
            this.SearchbarButtonItem.ImageOptions.LargeImageIndex = 3;
            this.SearchbarButtonItem.Name = "SearchbarButtonItem";
            this.SearchbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SearchbarButtonItem_ItemClick);
            // 
            // ExportExcelbarButtonItem
            // 
            this.ExportExcelbarButtonItem.Caption = "Exportar a Excel";
            this.ExportExcelbarButtonItem.Id = 23;
            this.ExportExcelbarButtonItem.ImageOptions.LargeImageIndex = 2;
            this.ExportExcelbarButtonItem.Name = "ExportExcelbarButtonItem";
            this.ExportExcelbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportExcelbarButtonItem_ItemClick);
            // 
            // PrintPreviewbarButtonItem
            // 
            this.PrintPreviewbarButtonItem.Caption = "Vista Previa";
            this.PrintPreviewbarButtonItem.Id = 24;
            this.PrintPreviewbarButtonItem.ImageOptions.LargeImageIndex = 1;
            this.PrintPreviewbarButtonItem.Name = "PrintPreviewbarButtonItem";
            this.PrintPreviewbarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.PrintPreviewbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintPreviewbarButtonItem_ItemClick);
            // 
            // BuscarbarButtonItem
            // 
            this.BuscarbarButtonItem.Caption = "Buscar";
            this.BuscarbarButtonItem.Id = 39;
            this.BuscarbarButtonItem.ImageOptions.LargeImageIndex = 3;
            this.BuscarbarButtonItem.Name = "BuscarbarButtonItem";
            // 
            // SeleccionarSINFbarButtonItem
            // 
            this.SeleccionarSINFbarButtonItem.Caption = "Seleccionar";
            this.SeleccionarSINFbarButtonItem.Id = 9;
            this.SeleccionarSINFbarButtonItem.Name = "SeleccionarSINFbarButtonItem";
            // 
            // Largeimage
            // 
            this.Largeimage.ImageSize = new System.Drawing.Size(32, 32);
            this.Largeimage.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("Largeimage.ImageStream")));
            this.Largeimage.Images.SetKeyName(0, "xml.png");
            this.Largeimage.Images.SetKeyName(1, "document_print_preview.png");
            this.Largeimage.Images.SetKeyName(2, "excel.png");
            this.Largeimage.Images.SetKeyName(3, "search.png");
            this.Largeimage.Images.SetKeyName(4, "messages-icon.png");
            this.Largeimage.Images.SetKeyName(5, "cancel.png");
            this.Largeimage.Images.SetKeyName(6, "document_cancel.png");
            this.Largeimage.Images.SetKeyName(7, "Apps-file-manager-icon.png");
            this.Largeimage.Images.SetKeyName(8, "calendar_month.png");
            this.Largeimage.Images.SetKeyName(9, "report-icon.png");
            this.Largeimage.Images.SetKeyName(10, "desacumula.jpg");
            this.Largeimage.Images.SetKeyName(11, "Trabajadores.png");
            // 
            // OrigenlabelControl
            // 
            this.OrigenlabelControl.Location = new System.Drawing.Point(984, 10);
            this.OrigenlabelControl.Name = "OrigenlabelControl";
            this.OrigenlabelControl.Size = new System.Drawing.Size(0, 13);
            this.OrigenlabelControl.TabIndex = 19;
            // 
            // SearchSimpleButton
            // 
            this.SearchSimpleButton.Location = new System.Drawing.Point(348, 5);
            this.SearchSimpleButton.Name = "SearchSimpleButton";
            this.SearchSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.SearchSimpleButton.TabIndex = 14;
            this.SearchSimpleButton.Text = "Buscar";
            this.SearchSimpleButton.Click += new System.EventHandler(this.SearchSimpleButton_Click);
            // 
            // LabelControl2
            // 
            this.LabelControl2.Location = new System.Drawing.Point(745, 10);
            this.LabelControl2.Name = "LabelControl2";
            this.LabelControl2.Size = new System.Drawing.Size(58, 13);
            this.LabelControl2.TabIndex = 22;
            this.LabelControl2.Text = "Fecha Final:";
            // 
            // LabelControl1
            // 
            this.LabelControl1.Location = new System.Drawing.Point(566, 10);
            this.LabelControl1.Name = "LabelControl1";
            this.LabelControl1.Size = new System.Drawing.Size(63, 13);
            this.LabelControl1.TabIndex = 21;
            this.LabelControl1.Text = "Fecha Inicial:";
            // 
            // FechaInicialDateEdit
            // 
            this.FechaInicialDateEdit.EditValue = null;
            this.FechaInicialDateEdit.Location = new System.Drawing.Point(633, 7);
            this.FechaInicialDateEdit.Name = "FechaInicialDateEdit";
            this.FechaInicialDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FechaInicialDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FechaInicialDateEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.FechaInicialDateEdit.Properties.Mask.EditMask = "";
            this.FechaInicialDateEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.FechaInicialDateEdit.Size = new System.Drawing.Size(96, 20);
            this.FechaInicialDateEdit.TabIndex = 20;
            // 
            // FechaFinalDateEdit
            // 
            this.FechaFinalDateEdit.EditValue = null;
            this.FechaFinalDateEdit.Location = new System.Drawing.Point(807, 7);
            this.FechaFinalDateEdit.Name = "FechaFinalDateEdit";
            this.FechaFinalDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FechaFinalDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FechaFinalDateEdit.Properties.Mask.EditMask = "";
            this.FechaFinalDateEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.FechaFinalDateEdit.Size = new System.Drawing.Size(93, 20);
            this.FechaFinalDateEdit.TabIndex = 23;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(120, 11);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(70, 13);
            this.labelControl4.TabIndex = 24;
            this.labelControl4.Text = "Busqueda por:";
            this.labelControl4.Visible = false;
            // 
            // UsarRangoFechascheckBox
            // 
            this.UsarRangoFechascheckBox.AutoSize = true;
            this.UsarRangoFechascheckBox.Checked = true;
            this.UsarRangoFechascheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.UsarRangoFechascheckBox.Location = new System.Drawing.Point(430, 9);
            this.UsarRangoFechascheckBox.Name = "UsarRangoFechascheckBox";
            this.UsarRangoFechascheckBox.Size = new System.Drawing.Size(129, 17);
            this.UsarRangoFechascheckBox.TabIndex = 26;
            this.UsarRangoFechascheckBox.Text = "Usar rango de fechas";
            this.UsarRangoFechascheckBox.UseVisualStyleBackColor = true;
            this.UsarRangoFechascheckBox.Click += new System.EventHandler(this.UsarRangoFechascheckBox_Click);
            // 
            // BusquedaPorcomboBoxEdit
            // 
            this.BusquedaPorcomboBoxEdit.EditValue = "UUID";
            this.BusquedaPorcomboBoxEdit.Location = new System.Drawing.Point(194, 7);
            this.BusquedaPorcomboBoxEdit.Name = "BusquedaPorcomboBoxEdit";
            this.BusquedaPorcomboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BusquedaPorcomboBoxEdit.Properties.Items.AddRange(new object[] {
            "UUID",
            "Por Rango de fechas",
            "RFC"});
            this.BusquedaPorcomboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.BusquedaPorcomboBoxEdit.Size = new System.Drawing.Size(147, 20);
            toolTipTitleItem3.Text = "Filtrar por Fecha";
            superToolTip3.Items.Add(toolTipTitleItem3);
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Nos permite seleccionar el tipo de fecha por el cual deseamos filtrar, o la opcio" +
    "n Todos la cual desactiva el filtrado por fechas.";
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem2);
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "RalleNia";
            superToolTip3.Items.Add(toolTipTitleItem4);
            this.BusquedaPorcomboBoxEdit.SuperTip = superToolTip3;
            this.BusquedaPorcomboBoxEdit.TabIndex = 27;
            this.BusquedaPorcomboBoxEdit.Visible = false;
            this.BusquedaPorcomboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.BusquedaPorcomboBoxEdit_SelectedIndexChanged);
            // 
            // xANC110612
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1326, 627);
            this.DescripcionFormulario = "Formulario que permite ver los comprobantes descargados de AuditaNet con informac" +
    "ion del top 1 del su detalle";
            this.FechaCreacionFormulario = new System.DateTime(2020, 6, 10, 0, 0, 0, 0);
            this.FechaModificacionFormulario = new System.DateTime(2020, 6, 11, 0, 0, 0, 0);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xANC110612.IconOptions.Icon")));
            this.KeyPreview = true;
            this.Name = "xANC110612";
            this.ProgramadorAutor = "Ing. Carlos Ruiz";
            this.ProgramadorUltimaModificación = "Ing. Carlos Ruiz";
            this.Text = "Busqueda Avanzada Comprobantes Importados";
            this.Activated += new System.EventHandler(this.xANC110612_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.xANC110612_FormClosing);
            this.Load += new System.EventHandler(this.xANC110612_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImportGrid2Control1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportGrid1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AgrupacionRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RPTRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCancelledRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsValidRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PolizaGeneradaRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Largeimage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BusquedaPorcomboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl OrigenlabelControl;
        /// <summary>
        /// Despite its name, this is a date editor labelled "Fecha Inicial", the start of the date
        /// range. Its EditValueChanged fires buffered, so the event comes after typing pauses
        /// rather than on every keystroke. It starts empty.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit FechaInicialDateEdit;
        /// <summary>
        /// Despite its name, this is a date editor labelled "Fecha Final", the end of the range.
        /// Unlike the start date it fires EditValueChanged immediately. It starts empty.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit FechaFinalDateEdit;
        private DevExpress.XtraEditors.LabelControl LabelControl2;
        private DevExpress.XtraEditors.LabelControl LabelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// Starts checked, so the date range applies by default. Its handler is wired to Click, not
        /// CheckedChanged, so changing Checked in code does not run it.
        /// </summary>
        private System.Windows.Forms.CheckBox UsarRangoFechascheckBox;
        private DevExpress.XtraEditors.SimpleButton SearchSimpleButton;
        /// <summary>
        /// Hidden, and defaults to "UUID". Its text editor is disabled, so the value is always one
        /// of "UUID", "Por Rango de fechas" or "RFC".
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit BusquedaPorcomboBoxEdit;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
    }
}
