// Stand-in for SpreadsheetGear's Factory / IWorkbook (only the members the screens call), handing on to
// ExcelDataReader, which reads both .xls (BIFF) and .xlsx.
using System;
using System.Data;
using System.IO;
using System.Text;
using SpreadsheetGear.Data;

namespace SpreadsheetGear
{
    public static class Factory
    {
        public static IWorkbook GetWorkbook(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("No se encontro el archivo.", filename);
            return new Workbook(filename);
        }
    }

    /// <summary>
    /// Only GetDataSet is declared here, while SpreadsheetGear's own IWorkbook also offers
    /// worksheets, ranges, saving and closing.
    /// </summary>
    public interface IWorkbook
    {
        DataSet GetDataSet(GetDataFlags flags);
    }

    internal sealed class Workbook : IWorkbook
    {
        private readonly string FullName;

        public Workbook(string fullName) { FullName = fullName; }

        public DataSet GetDataSet(GetDataFlags flags)
        {
            using (var stream = File.Open(FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelDataReader.ExcelReaderFactory.CreateReader(stream,
                       new ExcelDataReader.ExcelReaderConfiguration { FallbackEncoding = Encoding.GetEncoding(1252) }))
            {
                return SheetReader.Read(reader, Path.GetFileName(FullName), (flags & GetDataFlags.FormattedText) != 0);
            }
        }
    }
}
