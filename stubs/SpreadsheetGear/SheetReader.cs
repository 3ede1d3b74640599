// Part of the SpreadsheetGear stand-in: turns ExcelDataReader's rows into one DataTable per sheet
// (named after the sheet, the first row giving the column names, every column a string column).
using System;
using System.Data;
using System.Globalization;
using ExcelDataReader;

namespace SpreadsheetGear
{
    internal static class SheetReader
    {
        public static DataSet Read(IExcelDataReader reader, string dataSetName, bool formatted)
        {
            var ds = new DataSet(dataSetName);
            do
            {
                var dt = new DataTable(reader.Name);
                bool header = true;
                while (reader.Read())
                {
                    var cells = new string[reader.FieldCount];
                    bool empty = true;
                    for (int i = 0; i < cells.Length; i++)
                    {
                        cells[i] = CellText(reader, i, formatted);
                        if (cells[i].Length > 0) empty = false;
                    }
                    if (empty) continue;
                    if (header)
                    {
                        // Every column is added as a string column here, whereas SpreadsheetGear,
                        // unless the NoColumnTypes flag is passed, gives columns a type taken from
                        // their cell values.
                        for (int i = 0; i < cells.Length; i++)
                            dt.Columns.Add(ColumnName(dt, cells[i], i), typeof(string));
                        header = false;
                        continue;
                    }
                    for (int i = dt.Columns.Count; i < cells.Length; i++)
                        dt.Columns.Add(ColumnName(dt, "", i), typeof(string));
                    var row = dt.NewRow();
                    for (int i = 0; i < cells.Length; i++) row[i] = cells[i];
                    dt.Rows.Add(row);
                }
                if (ds.Tables.Contains(dt.TableName)) dt.TableName += "_" + ds.Tables.Count;
                ds.Tables.Add(dt);
            } while (reader.NextResult());
            return ds;
        }

        private static string CellText(IExcelDataReader reader, int i, bool formatted)
        {
            object value = reader.GetValue(i);
            if (value == null || value is DBNull) return "";
            if (formatted && !(value is string))
            {
                string fmt = reader.GetNumberFormatString(i);
                if (!string.IsNullOrEmpty(fmt))
                {
                    var nf = new ExcelNumberFormat.NumberFormat(fmt);
                    if (nf.IsValid)
                    {
                        string text = nf.Format(value, CultureInfo.CurrentCulture);
                        if (text != null) return text;
                    }
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private static string ColumnName(DataTable dt, string text, int index)
        {
            string name = string.IsNullOrWhiteSpace(text) ? "Column" + (index + 1) : text.Trim();
            string unique = name;
            for (int n = 2; dt.Columns.Contains(unique); n++) unique = name + n;
            return unique;
        }
    }
}
