// Stand-in for the maker's grid helpers (LORVAVEX.MINETRA.WinForms.Common): GridCheckBoxRowSelector (a check
// column selecting rows of a GridView), CLS_xtraGridControl (grid layouts saved as Temp/v<name>.xml under the
// start-up folder) and CLS_Excel (exports a grid's visible columns and rows to .xlsx with ClosedXML and opens it).
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace LORVAVEX.MINETRA.WinForms.Common
{
    /// <summary>Adds a check column to the view; the checked rows are the view's selected rows.</summary>
    public class GridCheckBoxRowSelector
    {
        public GridCheckBoxRowSelector(GridView view)
        {
            View = view ?? throw new ArgumentNullException(nameof(view));
            View.OptionsSelection.MultiSelect = true;
            View.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
        }

        public GridView View { get; }

        public int SelectedCount => View.GetSelectedRows().Length;

        /// <summary>The view's row object of the i-th checked row (a DataRowView for a DataTable source).</summary>
        public object GetSelectedRow(int index) => View.GetRow(View.GetSelectedRows()[index]);

        public void ClearSelection() => View.ClearSelection();

        /// <summary>True when every row of the view is checked (and there is at least one).</summary>
        public bool IsSelectedAll => View.RowCount > 0 && SelectedCount == View.RowCount;
    }

    /// <summary>Grid layouts kept as XML files Temp/v&lt;name&gt;.xml under Application.StartupPath.</summary>
    public class CLS_xtraGridControl
    {
        /// <summary>The layout name of a form's grid: "&lt;form&gt;_&lt;suffix&gt;" in lower case.</summary>
        public static string GetLayoutName(string formName, string suffix) =>
            string.Format("{0}_{1}", formName, suffix).ToLower();

        /// <summary>Full path of a layout's file.</summary>
        public static string GetLayoutPath(string layoutName) =>
            Path.Combine(Application.StartupPath, "Temp", string.Format("v{0}.xml", (layoutName ?? string.Empty).ToLower()));

        public void SaveDevexpressLayout(string layoutName, GridView view)
        {
            string path = GetLayoutPath(layoutName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            view.SaveLayoutToXml(path);
        }

        /// <summary>Same file as the two-argument overload: the layout name already carries the satellite.</summary>
        public void SaveDevexpressLayout(string layoutName, string satellite, GridView view) => SaveDevexpressLayout(layoutName, view);

        /// <summary>Restores the layout when its file exists; true when it did.</summary>
        public bool RestoreDevexpressLayout(string layoutName, GridView view)
        {
            string path = GetLayoutPath(layoutName);
            if (!File.Exists(path)) return false;
            view.RestoreLayoutFromXml(path);
            return true;
        }
    }

    /// <summary>Excel export of grids.</summary>
    public static class CLS_Excel
    {
        /// <summary>
        /// Writes the grid's visible columns (captions as headers) and rows, as the view shows them (filter and
        /// order), to "&lt;form name or Grid&gt;_&lt;yyyyMMdd_HHmmss_fff&gt;.xlsx" under Path.GetTempPath(), then opens it
        /// with the program associated with .xlsx. When nothing can open it, a message says where the file is.
        /// Returns the file's path.
        /// </summary>
        public static string ExportAndOpenExcelFile(GridControl grid)
        {
            if (grid == null) throw new ArgumentNullException(nameof(grid));
            var view = grid.MainView as GridView ?? throw new InvalidOperationException("La cuadrícula no tiene una vista de tabla.");
            string baseName = grid.FindForm()?.Name;
            if (string.IsNullOrWhiteSpace(baseName)) baseName = "Grid";
            string path = Path.Combine(Path.GetTempPath(), string.Format("{0}_{1:yyyyMMdd_HHmmss_fff}.xlsx", baseName, DateTime.Now));

            using (var book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.Worksheets.Add("Datos");
                int c = 1;
                foreach (GridColumn col in view.VisibleColumns)
                    sheet.Cell(1, c++).Value = string.IsNullOrEmpty(col.Caption) ? col.FieldName : col.Caption;
                for (int h = 0; h < view.RowCount; h++)
                {
                    c = 1;
                    foreach (GridColumn col in view.VisibleColumns)
                        SetCell(sheet.Cell(h + 2, c++), view.GetRowCellValue(h, col));
                }
                sheet.Row(1).Style.Font.Bold = true;
                sheet.Columns().AdjustToContents();
                book.SaveAs(path);
            }
            Open(path);
            return path;
        }

        private static void SetCell(IXLCell cell, object value)
        {
            switch (value)
            {
                case null: break;
                case DBNull _: break;
                case DateTime d: cell.Value = d; break;
                case bool b: cell.Value = b; break;
                case string s: cell.SetValue(s); break;
                case IConvertible n when value is decimal || value is double || value is float || value is int || value is long || value is short || value is byte:
                    cell.Value = Convert.ToDouble(n); break;
                default: cell.SetValue(Convert.ToString(value)); break;
            }
        }

        private static void Open(string path)
        {
            bool opened;
            try
            {
                using (Process p = Process.Start(new ProcessStartInfo(path) { UseShellExecute = true }))
                    // On Linux the opener (xdg-open) exits non-zero when no program takes the file.
                    opened = p == null || !p.WaitForExit(15000) || p.ExitCode == 0;
            }
            catch (Exception)
            {
                opened = false;
            }
            if (!opened)
                MessageBox.Show(string.Format("No se encontró un programa para abrir el archivo de Excel.{0}El archivo se guardó en:{0}{1}",
                    Environment.NewLine, path), "Exportar a Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>Same as LORVAVEX.MINETRA.WinForms.Common.Classes.CLS_FileAccess (callers import either namespace).</summary>
    public static class CLS_FileAccess
    {
        public static void WriteFile(string path, byte[] data) => Classes.CLS_FileAccess.WriteFile(path, data);

        public static string PerformOpenFileDialog(string title, string filter, string defaultExt) =>
            Classes.CLS_FileAccess.PerformOpenFileDialog(title, filter, defaultExt);
    }
}

namespace LORVAVEX.MINETRA.WinForms.Common.Classes
{
    /// <summary>File helpers.</summary>
    public static class CLS_FileAccess
    {
        /// <summary>Writes the bytes to the file (creating its folder), replacing it.</summary>
        public static void WriteFile(string path, byte[] data)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllBytes(path, data ?? new byte[0]);
        }

        /// <summary>Asks for a file to open; its path, or "" when cancelled.</summary>
        public static string PerformOpenFileDialog(string title, string filter, string defaultExt)
        {
            using (var dlg = new OpenFileDialog { Title = title, Filter = filter, DefaultExt = defaultExt, CheckFileExists = true, RestoreDirectory = true })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : string.Empty;
        }
    }
}
