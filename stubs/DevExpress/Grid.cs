// Stands in for the DevExpress XtraGrid (DevExpress.XtraGrid, .Columns, .Views.Base, .Views.Grid): a grid control
// showing its DataSource through the view's columns, with grouping, summaries, row styles, a find panel, row check
// selection and an XML layout of its own; built on a DataGridView in unbound mode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode { public string RelationName { get; set; } }
    public class GridLevelTree { public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>(); }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType type, string fieldName, string displayFormat)
        { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }

        /// <summary>Sum or Count of the given rows (other types give no text), formatted with DisplayFormat.</summary>
        internal string Text(GridView view, IEnumerable<object> rows, string defaultField)
        {
            string field = string.IsNullOrEmpty(FieldName) ? defaultField : FieldName;
            object value;
            // Only Count and Sum give text in this stub, so Min, Max, Average and Custom items
            // show nothing. DevExpress computes all of these.
            if (SummaryType == SummaryItemType.Count) value = rows.Count();
            else if (SummaryType == SummaryItemType.Sum)
            {
                decimal sum = 0;
                foreach (var r in rows)
                {
                    var v = GridView.GetValue(r, field);
                    if (v != null && !(v is DBNull)) try { sum += Convert.ToDecimal(v); } catch (FormatException) { } catch (InvalidCastException) { }
                }
                value = sum;
            }
            else return "";
            try { return string.IsNullOrEmpty(DisplayFormat) ? Convert.ToString(value) : string.Format(DisplayFormat, value); }
            catch (FormatException) { return Convert.ToString(value); }
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType type, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(type, fieldName, displayFormat) { ShowInGroupColumnFooter = showInGroupColumnFooter; }
        /// <summary>The column under which the group footer shows this summary; null puts it in the group row text.</summary>
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridSummaryItemCollection : List<GridSummaryItem> { }

    /// <summary>
    /// The grid: a view caption, a group panel and a find panel at the top, the rows (group rows, data rows, group
    /// footers) in a DataGridView, and the footer summaries under it. Changes are shown on the next message loop turn;
    /// DataGrid gives the DataGridView brought up to date.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Users cannot drag column headers to reorder them, since AllowUserToOrderColumns keeps
        /// its false default. DevExpress lets users reorder columns by dragging.
        /// </summary>
        readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            BackgroundColor = SystemColors.Window, ReadOnly = true
        };
        readonly Label captionLabel = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleCenter, Visible = false };
        /// <summary>
        /// A plain label that lists the grouped captions. Unlike the DevExpress group panel, it
        /// does not let you drag columns onto it to group or off it to ungroup.
        /// </summary>
        readonly Label groupPanel = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = SystemColors.ControlLightLight };
        readonly Panel findPanel = new Panel { Dock = DockStyle.Top, Height = 30, Visible = false };
        readonly TextBox findBox = new TextBox { Location = new Point(60, 4), Width = 250 };
        readonly FooterBox footer = new FooterBox { Dock = DockStyle.Bottom, Height = 22, Visible = false };
        object dataSource; DataView bound; GridView mainView;
        bool initializing, pending, queued, building, syncingFind;
        List<GridView.DisplayRow> shownRows = new List<GridView.DisplayRow>();
        List<GridColumn> shownCols = new List<GridColumn>();
        int firstDataCol, checkCol = -1, groupCol = -1;

        public GridControl()
        {
            captionLabel.Font = new Font(Font, FontStyle.Bold);
            footer.Owner = this;
            var close = new Button { Text = "Cerrar", Location = new Point(318, 3), Width = 70 };
            close.Click += (s, e) => mainView?.HideFindPanel();
            findPanel.Controls.Add(new Label { Text = "Buscar:", Location = new Point(6, 8), AutoSize = true });
            findPanel.Controls.Add(findBox);
            findPanel.Controls.Add(close);
            findBox.TextChanged += (s, e) => { if (!syncingFind && mainView != null) mainView.FindFilterText = findBox.Text; };
            Controls.Add(grid);
            Controls.Add(footer);
            Controls.Add(findPanel);
            Controls.Add(groupPanel);
            Controls.Add(captionLabel);
            grid.CellClick += Grid_CellClick;
            grid.ColumnHeaderMouseClick += (s, e) =>
            {
                if (e.ColumnIndex != checkCol || mainView == null) return;
                if (mainView.RowCount > 0 && mainView.SelectedRowsCount == mainView.RowCount) mainView.ClearSelection(); else mainView.SelectAll();
            };
            grid.ColumnWidthChanged += (s, e) =>
            {
                footer.Invalidate();
                var c = ColumnAt(e.Column.Index);
                if (building || c == null || mainView.OptionsView.ColumnAutoWidth || c.Width == e.Column.Width) return;
                c.SetWidth(e.Column.Width);
                mainView.RaiseLayout();
            };
            grid.CellEndEdit += (s, e) =>
            {
                if (building || e.RowIndex != 0 || shownRows.Count == 0 || shownRows[0].Kind != GridView.RowKind.Filter) return;
                var c = ColumnAt(e.ColumnIndex);
                if (c != null) mainView.SetAutoFilter(c, Convert.ToString(grid.Rows[0].Cells[e.ColumnIndex].Value));
            };
            grid.Scroll += (s, e) => footer.Invalidate();
        }

        /// <summary>A DataTable (shown through a DataView of its own), a DataView, or any list of objects.</summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                if (bound != null) bound.ListChanged -= Bound_ListChanged;
                dataSource = value;
                bound = value as DataView ?? (value is DataTable t ? new DataView(t) : null);
                // Only a DataView or DataTable source is watched for changes. Other lists, such as
                // a BindingList, are read again only when something else invalidates the view.
                // DevExpress follows the ListChanged notifications of any IBindingList source.
                if (bound != null) bound.ListChanged += Bound_ListChanged;
                mainView?.OnDataSourceChanged();
            }
        }
        void Bound_ListChanged(object sender, ListChangedEventArgs e) => mainView?.InvalidateData();
        internal IEnumerable Items => bound ?? (dataSource is string ? null : dataSource as IEnumerable);

        public GridView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null && value.GridControl != this) value.GridControl = this; RequestRefresh(); }
        }
        public object MenuManager { get; set; }
        /// <summary>
        /// Nodes are kept but never read, so no detail views open under master rows. DevExpress
        /// shows the related rows named by a level's RelationName as detail views.
        /// </summary>
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        /// <summary>Stand-in addition: the DataGridView showing the rows, brought up to date first.</summary>
        public DataGridView DataGrid { get { Flush(); return grid; } }
        /// <summary>Stand-in addition: the find panel's search box.</summary>
        public TextBox FindBox { get { Flush(); return findBox; } }
        /// <summary>Stand-in addition: the footer under the rows (visible with OptionsView.ShowFooter).</summary>
        public Control FooterPanel => footer;
        /// <summary>Stand-in addition: the row handle shown in a DataGrid row: &gt;= 0 data row, negative group row,
        /// int.MinValue for the auto filter row, group footers and preview rows.</summary>
        public int GetRowHandle(int gridRowIndex) { Flush(); return shownRows[gridRowIndex].Handle; }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; RequestRefresh(); }

        internal void RequestRefresh()
        {
            pending = true;
            if (!initializing && !queued && IsHandleCreated) { queued = true; BeginInvoke((Action)(() => { queued = false; Flush(); })); }
        }
        void Flush()
        {
            if (!pending || initializing || mainView == null || mainView.Updating) return;
            pending = false;
            Rebuild();
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); RequestRefresh(); }

        internal void ShowFindBox() { findPanel.Visible = true; findBox.Focus(); }

        GridColumn ColumnAt(int gridCol) =>
            gridCol >= firstDataCol && gridCol - firstDataCol < shownCols.Count ? shownCols[gridCol - firstDataCol] : null;

        void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (building || e.RowIndex < 0 || e.RowIndex >= shownRows.Count) return;
            var r = shownRows[e.RowIndex];
            if (r.Kind == GridView.RowKind.Data && e.ColumnIndex == checkCol)
            {
                if (mainView.IsRowSelected(r.Handle)) mainView.UnselectRow(r.Handle); else mainView.SelectRow(r.Handle);
            }
            else if (r.Kind == GridView.RowKind.Group) mainView.ToggleGroup(r.Key);
        }

        static string CheckMark(bool on) => on ? "\u2611" : "\u2610";

        internal void UpdateChecks()
        {
            if (checkCol < 0 || pending) return;
            for (int i = 0; i < shownRows.Count && i < grid.Rows.Count; i++)
                if (shownRows[i].Kind == GridView.RowKind.Data)
                    grid.Rows[i].Cells[checkCol].Value = CheckMark(mainView.IsRowSelected(shownRows[i].Handle));
        }

        void Rebuild()
        {
            var v = mainView;
            building = true;
            try
            {
                captionLabel.Visible = v.OptionsView.ShowViewCaption;
                captionLabel.Text = v.ViewCaption;
                var groups = v.GroupedColumns;
                groupPanel.Visible = v.OptionsView.ShowGroupPanel;
                groupPanel.Text = "  Agrupado por: " + (groups.Count == 0 ? "(ninguno)" : string.Join(" › ", groups.Select(c => c.Caption)));
                findPanel.Visible = v.IsFindPanelVisible;
                if (findBox.Text != v.FindFilterText) { syncingFind = true; findBox.Text = v.FindFilterText; syncingFind = false; }

                var disp = v.BuildDisplay(out var cols);
                shownCols = cols;
                grid.Rows.Clear();
                grid.Columns.Clear();
                bool autoWidth = v.OptionsView.ColumnAutoWidth;
                grid.AutoSizeColumnsMode = autoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                checkCol = groupCol = -1;
                if (v.OptionsSelection.MultiSelect && v.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect)
                {
                    // a text column showing a box glyph, since only data rows have a check box
                    checkCol = grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "__check", HeaderText = CheckMark(false), Width = 30, FillWeight = 1, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
                    grid.Columns[checkCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    grid.Columns[checkCol].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
                if (groups.Count > 0)
                {
                    int w = disp.Where(r => r.Kind == GridView.RowKind.Group).Select(r => TextRenderer.MeasureText(r.GroupText, boldFont).Width + 12).DefaultIfEmpty(40).Max();
                    groupCol = grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "__group", HeaderText = "", Width = Math.Min(w, 420), SortMode = DataGridViewColumnSortMode.NotSortable });
                    grid.Columns[groupCol].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
                firstDataCol = grid.Columns.Count;
                foreach (var c in cols)
                {
                    DataGridViewColumn dc = c.ColumnEdit is RepositoryItemCheckEdit ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    // NotSortable means a header click never sorts here, whereas DevExpress sorts
                    // by a column when its header is clicked.
                    dc.Name = c.FieldName; dc.HeaderText = c.Caption; dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dc.Width = Math.Max(c.Width, 10); dc.FillWeight = Math.Max(c.Width, 10);
                    grid.Columns.Add(dc);
                }

                shownRows = new List<GridView.DisplayRow>();
                var rows = new List<DataGridViewRow>();
                if (v.OptionsView.ShowAutoFilterRow)
                {
                    var fr = new DataGridViewRow(); fr.CreateCells(grid);
                    for (int i = 0; i < cols.Count; i++) fr.Cells[firstDataCol + i].Value = v.GetAutoFilter(cols[i]);
                    fr.DefaultCellStyle.BackColor = Color.LightYellow;
                    // In this stub, the filter row's handle is int.MinValue, the same as group
                    // footers and preview rows. DevExpress gives the auto filter row its own
                    // handle, GridControl.AutoFilterRowHandle, which differs from the invalid
                    // handle.
                    rows.Add(fr); shownRows.Add(new GridView.DisplayRow { Kind = GridView.RowKind.Filter, Handle = int.MinValue });
                }
                foreach (var r in disp)
                {
                    var row = new DataGridViewRow(); row.CreateCells(grid);
                    var style = row.DefaultCellStyle;
                    switch (r.Kind)
                    {
                        case GridView.RowKind.Group:
                            row.Cells[groupCol].Value = r.GroupText;
                            style.BackColor = Color.Gainsboro; style.Font = boldFont;
                            break;
                        case GridView.RowKind.GroupFooter:
                            style.BackColor = Color.WhiteSmoke; style.ForeColor = Color.DimGray;
                            break;
                        case GridView.RowKind.Preview:
                            row.Height = 14;
                            break;
                        default:
                            if (checkCol >= 0) row.Cells[checkCol].Value = CheckMark(v.IsRowSelected(r.Handle));
                            if (!r.Back.IsEmpty) style.BackColor = r.Back;
                            if (!r.Fore.IsEmpty) style.ForeColor = r.Fore;
                            break;
                    }
                    for (int i = 0; i < cols.Count; i++)
                    {
                        var cell = row.Cells[firstDataCol + i];
                        if (cell is DataGridViewCheckBoxCell)
                        {
                            var raw = r.Kind == GridView.RowKind.Data ? v.GetRowCellValue(r.Handle, cols[i]) : null;
                            cell.Value = raw != null && !(raw is DBNull) && Convert.ToBoolean(raw);
                        }
                        else cell.Value = r.Cells[i];
                    }
                    rows.Add(row); shownRows.Add(r);
                }
                grid.Rows.AddRange(rows.ToArray());
                grid.ReadOnly = !v.OptionsView.ShowAutoFilterRow;
                if (!grid.ReadOnly)
                    for (int i = 1; i < grid.Rows.Count; i++) grid.Rows[i].ReadOnly = true;
                grid.ClearSelection();

                footer.Visible = v.OptionsView.ShowFooter;
                int lines = cols.Select(c => v.GetColumnFooterText(c).Split('\n').Length).DefaultIfEmpty(1).Max();
                footer.Height = 8 + 15 * Math.Max(1, lines);
                footer.Invalidate();
            }
            finally { building = false; }
        }

        readonly Font boldFont = new Font(Control.DefaultFont, FontStyle.Bold);

        internal void PaintFooter(Graphics g, Rectangle bounds)
        {
            if (mainView == null) return;
            int x = 1;
            try { x -= grid.HorizontalScrollingOffset; } catch (NotImplementedException) { }
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                var dc = grid.Columns[i];
                if (!dc.Visible) continue;
                var c = ColumnAt(i);
                if (c != null)
                    TextRenderer.DrawText(g, mainView.GetColumnFooterText(c), Font, new Rectangle(x + 2, 4, dc.Width - 4, bounds.Height - 6),
                        ForeColor, TextFormatFlags.Right | TextFormatFlags.EndEllipsis);
                x += dc.Width;
            }
        }

        class FooterBox : Panel
        {
            internal GridControl Owner;
            public FooterBox() { DoubleBuffered = true; BorderStyle = BorderStyle.FixedSingle; BackColor = SystemColors.Control; }
            protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); Owner?.PaintFooter(e.Graphics, ClientRectangle); }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        internal GridView view;
        internal int vi = -1;
        string caption = "", fieldName = ""; int width = 75;

        public GridColumn()
        {
            DisplayFormat = new FormatInfo { Changed = () => view?.InvalidateData() };
            Summary = new GridColumnSummaryItemCollection(this);
        }
        public string Name { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; view?.OnColumnChanged(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; view?.InvalidateData(); } }
        /// <summary>Setting true adds the column after the visible ones; false hides it (VisibleIndex -1).</summary>
        public bool Visible { get => vi >= 0; set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; } }
        /// <summary>The column's place among the visible columns; setting it moves the column there (-1 hides it).</summary>
        public int VisibleIndex
        {
            get => vi;
            set { if (view == null) vi = Math.Max(-1, value); else view.SetVisibleIndex(this, value); }
        }
        public int Width { get => width; set { width = value; view?.OnColumnChanged(); } }
        internal void SetWidth(int w) => width = w;
        public FormatInfo DisplayFormat { get; }
        /// <summary>
        /// Never read in this stub. Group row values go through DisplayFormat instead, while
        /// DevExpress formats group row values with GroupFormat.
        /// </summary>
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public GridColumnSummaryItemCollection Summary { get; }
        /// <summary>The first footer summary item (made when there is none).</summary>
        public GridColumnSummaryItem SummaryItem => Summary.Count > 0 ? (GridColumnSummaryItem)Summary[0] : Summary.Add();
        public RepositoryItem ColumnEdit { get; set; }
        public GridView View => view;
        /// <summary>Groups the view by this column, after the columns already grouped.</summary>
        public void Group() => view?.GroupColumn(this);
    }

    public class GridColumnSummaryItemCollection : GridSummaryItemCollection
    {
        readonly GridColumn column;
        internal GridColumnSummaryItemCollection(GridColumn column) { this.column = column; }
        public GridColumnSummaryItem Add()
        {
            var item = new GridColumnSummaryItem { FieldName = column.FieldName };
            Add(item);
            return item;
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        readonly GridView view;
        internal GridColumnSortInfoCollection(GridView view) { this.view = view; }
        /// <summary>
        /// Only AddRange refreshes the rows. Add, Insert, Remove and Clear inherited from List do
        /// not invalidate the view, so a sort changed through them shows only after some other
        /// refresh. DevExpress re-sorts on any change to SortInfo.
        /// </summary>
        public new void AddRange(IEnumerable<GridColumnSortInfo> items) { base.AddRange(items); view.InvalidateData(); }
    }

    /// <summary>The view's columns; the string indexer and ColumnByFieldName give null for an unknown field.</summary>
    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        readonly GridView view;
        internal readonly List<GridColumn> list = new List<GridColumn>();
        internal GridColumnCollection(GridView view) { this.view = view; }
        public int Count => list.Count;
        public GridColumn this[int index] => list[index];
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);
        public GridColumn ColumnByFieldName(string fieldName) => list.FirstOrDefault(c => c.FieldName == fieldName);
        public void Add(GridColumn column) => AddRange(new[] { column });
        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns.Where(c => !list.Contains(c))) { list.Add(c); c.view = view; }
            view.OnColumnsChanged();
        }
        public void Remove(GridColumn column)
        {
            if (!list.Remove(column)) return;
            column.view = null;
            view.SortInfo.RemoveAll(s => s.Column == column);
            view.OnColumnsChanged();
        }
        public IEnumerator<GridColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText)
        { Column = column; Value = value; DisplayText = displayText; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public GridColumn Column { get; set; }
        public bool IsGetData { get; set; }
        public object Row { get; set; }
        public object Value { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class GridOptionsView
    {
        readonly GridView view;
        bool footer, autoFilter, preview, autoWidth = true, groupPanel = true, viewCaption;
        GroupFooterShowMode groupFooter = GroupFooterShowMode.VisibleIfExpanded;
        internal GridOptionsView(GridView view) { this.view = view; }
        bool Set<T>(ref T field, T value) { field = value; view.InvalidateData(); return true; }
        public bool ShowFooter { get => footer; set => Set(ref footer, value); }
        /// <summary>A first row where typing text in a column keeps the rows whose text there contains it.</summary>
        public bool ShowAutoFilterRow { get => autoFilter; set { if (!value) view.ClearAutoFilter(); Set(ref autoFilter, value); } }
        /// <summary>Adds a (blank) preview line under each data row.</summary>
        public bool ShowPreview { get => preview; set => Set(ref preview, value); }
        /// <summary>True: columns share the grid's width; false: each column has its Width.</summary>
        public bool ColumnAutoWidth { get => autoWidth; set => Set(ref autoWidth, value); }
        public bool ShowGroupPanel { get => groupPanel; set => Set(ref groupPanel, value); }
        public bool ShowViewCaption { get => viewCaption; set => Set(ref viewCaption, value); }
        /// <summary>Group footers (rows with the group summaries under their columns) after each group.</summary>
        public GroupFooterShowMode GroupFooterShowMode { get => groupFooter; set => Set(ref groupFooter, value); }
    }

    public class GridOptionsBehavior
    {
        /// <summary>
        /// Neither flag is read in this stub. Data cells are never editable here, and only the auto
        /// filter row takes typing. DevExpress lets users edit cells when Editable is true and
        /// ReadOnly is false.
        /// </summary>
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsSelection
    {
        readonly GridView view;
        bool multi; GridMultiSelectMode mode;
        internal GridOptionsSelection(GridView view) { this.view = view; }
        public bool MultiSelect { get => multi; set { multi = value; view.InvalidateData(); } }
        /// <summary>With MultiSelect, CheckBoxRowSelect shows a check column; clicking it (or its header) selects rows.</summary>
        public GridMultiSelectMode MultiSelectMode { get => mode; set { mode = value; view.InvalidateData(); } }
    }

    /// <summary>
    /// The grid view. Row handles 0..RowCount-1 index the rows shown: filtered by the find panel and the auto filter
    /// row, ordered by the SortInfo columns (the first GroupCount of them group the rows).
    /// </summary>
    public class GridView : BaseView
    {
        GridControl control;
        int updating, groupCount;
        List<object> rows;
        bool dataDirty = true, findVisible, expandDefault;
        string findText = "";
        readonly Dictionary<string, bool> expanded = new Dictionary<string, bool>();
        readonly Dictionary<GridColumn, string> autoFilter = new Dictionary<GridColumn, string>();
        readonly HashSet<object> selected = new HashSet<object>();

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            OptionsView = new GridOptionsView(this);
            OptionsSelection = new GridOptionsSelection(this);
        }

        public GridControl GridControl
        {
            get => control;
            set { control = value; if (value != null && value.MainView != this) value.MainView = this; }
        }
        public string Name { get; set; }
        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public GridSummaryItemCollection GroupSummary { get; } = new GridSummaryItemCollection();
        public GridOptionsView OptionsView { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; }
        public Rectangle CustomizationFormBounds { get; set; }
        public string ViewCaption { get => caption; set { caption = value ?? ""; InvalidateData(); } }
        string caption = "";
        /// <summary>Rows measured by BestFitColumns; -1 or 0 measures all.</summary>
        public int BestFitMaxRowCount { get; set; } = -1;

        public event RowStyleEventHandler RowStyle;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        /// <summary>
        /// Declared but never raised in this stub, so Custom summary items get no value. DevExpress
        /// raises this event to compute Custom summaries.
        /// </summary>
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        /// <summary>Raised when a column changes (caption, visibility, order, width, added, removed, grouped); not
        /// while initializing or restoring a layout.</summary>
        public event EventHandler Layout;
        public event EventHandler SelectionChanged;

        internal bool Updating => updating > 0;
        public override void BeginInit() => updating++;
        public override void EndInit() { if (--updating == 0) { NormalizeVisibleIndexes(); InvalidateData(); } }

        // ---- columns ----
        /// <summary>The visible columns ordered by VisibleIndex (grouped columns included).</summary>
        public IReadOnlyList<GridColumn> VisibleColumns => Columns.list.Where(c => c.vi >= 0).OrderBy(c => c.vi).ToList();
        /// <summary>The grouped columns, outermost first.</summary>
        internal List<GridColumn> GroupedColumns => SortInfo.Take(GroupCount).Select(s => s.Column).ToList();
        public int GroupCount { get => Math.Min(groupCount, SortInfo.Count); set { groupCount = Math.Max(0, value); InvalidateData(); } }

        internal void SetVisibleIndex(GridColumn c, int index)
        {
            if (Updating) { c.vi = Math.Max(-1, index); return; }
            var list = VisibleColumns.Where(x => x != c).ToList();
            if (index >= 0) list.Insert(Math.Min(index, list.Count), c);
            c.vi = -1;
            for (int i = 0; i < list.Count; i++) list[i].vi = i;
            OnColumnChanged();
        }
        void NormalizeVisibleIndexes()
        {
            var list = VisibleColumns;
            for (int i = 0; i < list.Count; i++) list[i].vi = i;
        }
        internal void OnColumnsChanged()
        {
            if (!Updating) NormalizeVisibleIndexes();
            OnColumnChanged();
        }
        internal void OnColumnChanged() { InvalidateData(); RaiseLayout(); }
        internal void RaiseLayout() { if (!Updating) Layout?.Invoke(this, EventArgs.Empty); }

        internal void GroupColumn(GridColumn c)
        {
            int i = SortInfo.FindIndex(s => s.Column == c);
            var order = ColumnSortOrder.Ascending;
            if (i >= 0)
            {
                if (SortInfo[i].SortOrder == ColumnSortOrder.Descending) order = ColumnSortOrder.Descending;
                if (i < GroupCount) groupCount = GroupCount - 1;
                SortInfo.RemoveAt(i);
            }
            int gc = GroupCount;
            SortInfo.Insert(gc, new GridColumnSortInfo(c, order));
            groupCount = gc + 1;
            OnColumnChanged();
        }

        // ---- data ----
        internal void InvalidateData() { dataDirty = true; control?.RequestRefresh(); }
        internal void OnDataSourceChanged()
        {
            expanded.Clear(); expandDefault = false;
            if (selected.Count > 0) { selected.Clear(); SelectionChanged?.Invoke(this, EventArgs.Empty); }
            InvalidateData();
        }

        List<object> Rows
        {
            get
            {
                if (dataDirty || rows == null) { dataDirty = false; rows = BuildRows(); }
                return rows;
            }
        }

        List<object> BuildRows()
        {
            var list = control?.Items?.Cast<object>().ToList() ?? new List<object>();
            string find = findText.Trim();
            if (find.Length > 0)
            {
                var cols = VisibleColumns;
                list = list.Where(it => cols.Any(c => Contains(DisplayText(it, c), find))).ToList();
            }
            foreach (var f in autoFilter.Where(f => f.Value.Length > 0 && f.Key.view == this).ToList())
                list = list.Where(it => Contains(DisplayText(it, f.Key), f.Value)).ToList();
            IOrderedEnumerable<object> ordered = null;
            foreach (var s in SortInfo.Where(s => s.SortOrder != ColumnSortOrder.None && s.Column.view == this))
            {
                string field = s.Column.FieldName;
                Func<object, object> key = it => GetValue(it, field);
                bool desc = s.SortOrder == ColumnSortOrder.Descending;
                ordered = ordered == null
                    ? (desc ? list.OrderByDescending(key, ValueComparer.Instance) : list.OrderBy(key, ValueComparer.Instance))
                    : (desc ? ordered.ThenByDescending(key, ValueComparer.Instance) : ordered.ThenBy(key, ValueComparer.Instance));
            }
            return ordered?.ToList() ?? list;
        }

        static bool Contains(string text, string part) => text != null && text.IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0;

        class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();
            public int Compare(object a, object b)
            {
                bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
                if (na || nb) return na == nb ? 0 : na ? -1 : 1;
                if (a is string sa && b is string sb) return string.Compare(sa, sb, StringComparison.CurrentCulture);
                if (a.GetType() == b.GetType() && a is IComparable ca) return ca.CompareTo(b);
                return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
            }
        }

        internal static object GetValue(object item, string field)
        {
            if (item == null || string.IsNullOrEmpty(field)) return null;
            if (item is DataRowView drv) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
            if (item is DataRow dr) return dr.Table.Columns.Contains(field) ? dr[field] : null;
            return TypeDescriptor.GetProperties(item).Find(field, true)?.GetValue(item);
        }

        /// <summary>The column's text for a row: DisplayFormat applied, then CustomColumnDisplayText.</summary>
        internal string DisplayText(object item, GridColumn c)
        {
            var value = GetValue(item, c.FieldName);
            string text = c.DisplayFormat.Format(value);
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(c, value, text);
                try { CustomColumnDisplayText(this, e); text = e.DisplayText; } catch (Exception) { }
            }
            return text;
        }

        public int RowCount => Rows.Count;
        public int DataRowCount => Rows.Count;
        /// <summary>The row object: a DataRowView for a DataTable or DataView source.</summary>
        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < Rows.Count ? Rows[rowHandle] : null;
        public DataRow GetDataRow(int rowHandle) { var r = GetRow(rowHandle); return (r as DataRowView)?.Row ?? r as DataRow; }
        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetValue(GetRow(rowHandle), column.FieldName);
        public object GetRowCellValue(int rowHandle, string fieldName) => GetValue(GetRow(rowHandle), fieldName);
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            var r = GetRow(rowHandle);
            return r == null || column == null ? "" : DisplayText(r, column);
        }

        // ---- selection ----
        static object Key(object item) => item is DataRowView d ? d.Row : item;
        /// <summary>
        /// Only rows ticked in the check column or chosen through the Select methods count, because
        /// clicking a row does not select it here. DevExpress treats the focused row as selected,
        /// so without MultiSelect GetSelectedRows returns the focused row.
        /// </summary>
        public int[] GetSelectedRows()
        {
            var r = Rows;
            return Enumerable.Range(0, r.Count).Where(h => selected.Contains(Key(r[h]))).ToArray();
        }
        public int SelectedRowsCount => GetSelectedRows().Length;
        public bool IsRowSelected(int rowHandle) { var r = GetRow(rowHandle); return r != null && selected.Contains(Key(r)); }
        public void SelectRow(int rowHandle) { var r = GetRow(rowHandle); if (r != null && selected.Add(Key(r))) OnSelectionChanged(); }
        public void UnselectRow(int rowHandle) { var r = GetRow(rowHandle); if (r != null && selected.Remove(Key(r))) OnSelectionChanged(); }
        public void SelectAll() { bool any = false; foreach (var r in Rows) any |= selected.Add(Key(r)); if (any) OnSelectionChanged(); }
        public void ClearSelection() { if (selected.Count == 0) return; selected.Clear(); OnSelectionChanged(); }
        void OnSelectionChanged() { SelectionChanged?.Invoke(this, EventArgs.Empty); control?.UpdateChecks(); }

        // ---- find panel and auto filter row ----
        public bool IsFindPanelVisible => findVisible;
        public void ShowFindPanel() { findVisible = true; InvalidateData(); control?.ShowFindBox(); }
        /// <summary>Hides the find panel and clears its filter.</summary>
        public void HideFindPanel() { findVisible = false; FindFilterText = ""; }
        /// <summary>Keeps the rows whose text in a visible column contains this text (case-insensitive).</summary>
        public string FindFilterText { get => findText; set { findText = value ?? ""; InvalidateData(); } }
        public void ApplyFindFilter(string text) => FindFilterText = text;
        internal string GetAutoFilter(GridColumn c) => autoFilter.TryGetValue(c, out var s) ? s : "";
        internal void SetAutoFilter(GridColumn c, string text) { autoFilter[c] = text ?? ""; InvalidateData(); }
        internal void ClearAutoFilter() => autoFilter.Clear();

        // ---- groups ----
        /// <summary>Groups start collapsed after a new DataSource.</summary>
        public void ExpandAllGroups() { expanded.Clear(); expandDefault = true; control?.RequestRefresh(); }
        public void CollapseAllGroups() { expanded.Clear(); expandDefault = false; control?.RequestRefresh(); }
        bool IsExpanded(string key) => expanded.TryGetValue(key, out var e) ? e : expandDefault;
        internal void ToggleGroup(string key) { expanded[key] = !IsExpanded(key); control?.RequestRefresh(); }

        // ---- summaries ----
        /// <summary>Stand-in addition: the footer text under a column (its Summary items over the rows shown, one per line).</summary>
        public string GetColumnFooterText(GridColumn column) =>
            string.Join("\n", column.Summary.Select(s => s.Text(this, Rows, column.FieldName)).Where(t => t.Length > 0));
        /// <summary>Stand-in addition: "Caption: footer text" for each shown column with a footer, joined by " | ".</summary>
        public string FooterText =>
            string.Join(" | ", DisplayColumns.Select(c => new { c, t = GetColumnFooterText(c) }).Where(x => x.t.Length > 0).Select(x => x.c.Caption + ": " + x.t.Replace("\n", " ")));

        List<GridColumn> DisplayColumns { get { var g = GroupedColumns; return VisibleColumns.Where(c => !g.Contains(c)).ToList(); } }

        internal enum RowKind { Data, Group, GroupFooter, Preview, Filter }
        internal class DisplayRow
        {
            public RowKind Kind; public int Handle; public string Key, GroupText; public string[] Cells; public Color Back, Fore;
        }

        /// <summary>The rows to show: group rows ("Caption: value"), data rows (RowStyle raised for each), group
        /// footers with the group summaries, preview lines.</summary>
        internal List<DisplayRow> BuildDisplay(out List<GridColumn> cols)
        {
            var columns = cols = DisplayColumns;
            var rows = Rows; var groups = GroupedColumns;
            var result = new List<DisplayRow>();
            int groupHandle = -1;
            void Add(int level, int start, int end, string parentKey)
            {
                if (level == groups.Count)
                {
                    for (int h = start; h < end; h++) result.AddRange(DataRows(h, columns));
                    return;
                }
                var g = groups[level];
                for (int i = start, j; i < end; i = j)
                {
                    var value = GetValue(rows[i], g.FieldName);
                    for (j = i + 1; j < end && Equals(GetValue(rows[j], g.FieldName), value); j++) { }
                    string key = parentKey + "\u0001" + Convert.ToString(value);
                    var range = rows.Skip(i).Take(j - i).ToList();
                    var header = new DisplayRow { Kind = RowKind.Group, Handle = groupHandle--, Key = key, Cells = new string[columns.Count] };
                    header.GroupText = new string(' ', 4 * level) + g.Caption + ": " + DisplayText(rows[i], g);
                    var footer = new DisplayRow { Kind = RowKind.GroupFooter, Handle = int.MinValue, Cells = new string[columns.Count] };
                    var inText = new List<string>();
                    foreach (GridSummaryItem s in GroupSummary)
                    {
                        string text = s.Text(this, range, s.FieldName);
                        int ci = (s as GridGroupSummaryItem)?.ShowInGroupColumnFooter is GridColumn fc ? columns.IndexOf(fc) : -1;
                        if (ci >= 0) footer.Cells[ci] = footer.Cells[ci] == null ? text : footer.Cells[ci] + " " + text;
                        else if (!((s as GridGroupSummaryItem)?.ShowInGroupColumnFooter is GridColumn)) inText.Add(text);
                    }
                    if (inText.Count > 0) header.GroupText += " (" + string.Join(", ", inText) + ")";
                    result.Add(header);
                    bool open = IsExpanded(key);
                    if (open) Add(level + 1, i, j, key);
                    var mode = OptionsView.GroupFooterShowMode;
                    if (footer.Cells.Any(c => c != null) && (mode == GroupFooterShowMode.VisibleAlways || mode == GroupFooterShowMode.VisibleIfExpanded && open))
                        result.Add(footer);
                }
            }
            Add(0, 0, rows.Count, "");
            return result;
        }

        IEnumerable<DisplayRow> DataRows(int h, List<GridColumn> columns)
        {
            var item = Rows[h];
            var r = new DisplayRow { Kind = RowKind.Data, Handle = h, Cells = columns.Select(c => DisplayText(item, c)).ToArray() };
            if (RowStyle != null)
            {
                var e = new RowStyleEventArgs(h);
                try { RowStyle(this, e); } catch (Exception) { }
                // Only BackColor and ForeColor are taken from the handler's appearance, so
                // settings such as Font are dropped. DevExpress applies the whole row appearance.
                r.Back = e.Appearance.BackColor; r.Fore = e.Appearance.ForeColor;
            }
            yield return r;
            if (OptionsView.ShowPreview) yield return new DisplayRow { Kind = RowKind.Preview, Handle = int.MinValue, Cells = new string[columns.Count] };
        }

        // ---- sizing and preview ----
        public void BestFitColumns() => BestFitColumns(false);
        /// <summary>Sets each visible column's Width to fit its caption and the longest text among the measured rows.</summary>
        public void BestFitColumns(bool fitAll)
        {
            var rows = Rows;
            int n = BestFitMaxRowCount > 0 ? Math.Min(BestFitMaxRowCount, rows.Count) : rows.Count;
            var font = control?.Font ?? Control.DefaultFont;
            foreach (var c in VisibleColumns)
            {
                string longest = Enumerable.Range(0, n).Select(h => DisplayText(rows[h], c)).Concat(GetColumnFooterText(c).Split('\n'))
                    .OrderByDescending(t => t.Length).FirstOrDefault() ?? "";
                c.SetWidth(Math.Max(TextRenderer.MeasureText(c.Caption, font).Width + 16, TextRenderer.MeasureText(longest, font).Width + 12));
            }
            OnColumnChanged();
        }

        /// <summary>A plain window listing the shown rows as text.</summary>
        public void ShowPrintPreview()
        {
            var disp = BuildDisplay(out var cols);
            var sb = new StringBuilder();
            if (OptionsView.ShowViewCaption) sb.AppendLine(ViewCaption);
            sb.AppendLine(string.Join("\t", cols.Select(c => c.Caption)));
            foreach (var r in disp)
                if (r.Kind == RowKind.Group) sb.AppendLine(r.GroupText);
                else if (r.Kind != RowKind.Preview) sb.AppendLine(string.Join("\t", r.Cells.Select(s => s ?? "")));
            if (OptionsView.ShowFooter) sb.AppendLine(FooterText);
            var form = new Form { Text = "Vista previa", Size = new Size(900, 600), StartPosition = FormStartPosition.CenterScreen };
            form.Controls.Add(new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9), Text = sb.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
            });
            form.Show(control?.FindForm());
        }

        // ---- layout XML: <GridLayout><Column FieldName Caption Visible VisibleIndex Width /></GridLayout> ----
        public void SaveLayoutToXml(string xmlFile) { using (var s = File.Create(xmlFile)) SaveLayoutToStream(s); }
        /// <summary>
        /// Writes only the column fields shown in the XML outline above. DevExpress layout files
        /// also keep sorting, grouping, filters and view options, and are written in DevExpress's
        /// own serializer format. That format has no /GridLayout/Column elements, so restoring such
        /// a file here changes nothing.
        /// </summary>
        public void SaveLayoutToStream(Stream stream)
        {
            using (var w = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartElement("GridLayout");
                foreach (var c in Columns)
                {
                    w.WriteStartElement("Column");
                    w.WriteAttributeString("FieldName", c.FieldName);
                    w.WriteAttributeString("Caption", c.Caption);
                    w.WriteAttributeString("Visible", c.Visible ? "true" : "false");
                    w.WriteAttributeString("VisibleIndex", c.VisibleIndex.ToString());
                    w.WriteAttributeString("Width", c.Width.ToString());
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
        public void RestoreLayoutFromXml(string xmlFile) { using (var s = File.OpenRead(xmlFile)) RestoreLayoutFromStream(s); }
        /// <summary>
        /// The options argument is ignored here, while DevExpress uses it to choose which parts of
        /// the layout are restored.
        /// </summary>
        public void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options) => RestoreLayoutFromXml(xmlFile);
        /// <summary>Each Column element finds its column by FieldName (adding it when missing) and sets Caption,
        /// Visible, VisibleIndex and Width; other columns keep their settings. Layout is not raised.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);
            updating++;
            try
            {
                foreach (XmlElement e in doc.SelectNodes("/GridLayout/Column"))
                {
                    string field = e.GetAttribute("FieldName");
                    if (field.Length == 0) continue;
                    var c = Columns[field];
                    if (c == null) Columns.Add(c = new GridColumn { FieldName = field, Name = "col" + field });
                    if (e.HasAttribute("Caption")) c.Caption = e.GetAttribute("Caption");
                    if (int.TryParse(e.GetAttribute("Width"), out int w)) c.SetWidth(w);
                    bool visible = !bool.TryParse(e.GetAttribute("Visible"), out bool b) || b;
                    int.TryParse(e.GetAttribute("VisibleIndex"), out int vi);
                    c.vi = !visible ? -1 : vi >= 0 ? vi : int.MaxValue;
                }
            }
            finally { updating--; NormalizeVisibleIndexes(); InvalidateData(); }
        }
    }
}
