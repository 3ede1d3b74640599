// Stand-in for SAP Crystal Reports' CrystalDecisions.CrystalReports.Engine.ReportDocument (a renderer).
// It needs no .rpt file: ExportToDisk(PortableDocFormat) writes a one-page PDF, made by hand, naming the
// report file and the parameter values that were set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private readonly List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

        public string FileName { get; set; }

        /// <summary>
        /// Only the path is recorded and the parameters are cleared. Nothing is read, so a missing
        /// file does not fail here, unlike Crystal Reports, whose Load opens the .rpt and throws.
        /// </summary>
        public void Load(string filename)
        {
            FileName = filename;
            _parameters.Clear();
        }

        public void SetParameterValue(string name, object val)
        {
            // Any name is accepted in this stub. Crystal Reports throws for a parameter the report
            // does not define.
            _parameters.RemoveAll(p => p.Key == name);
            _parameters.Add(new KeyValuePair<string, object>(name, val));
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            // Every format but PDF throws here, while Crystal Reports also exports to formats such
            // as Word and Excel.
            if (formatType != ExportFormatType.PortableDocFormat)
                throw new NotSupportedException("Only PortableDocFormat is supported by this stand-in.");

            var lines = new List<string>();
            lines.Add("Reporte: " + Path.GetFileName(FileName ?? ""));
            lines.Add("Archivo: " + (FileName ?? ""));
            foreach (var p in _parameters)
                lines.Add(p.Key + " = " + ValueText(p.Value));
            File.WriteAllBytes(fileName, BuildPdf(lines));
        }

        /// <summary>
        /// Close does nothing in this stub. Crystal Reports releases the loaded report.
        /// </summary>
        public void Close() { }

        public void Dispose() { Close(); }

        private static string ValueText(object value)
        {
            if (value == null) return "";
            if (value is System.Collections.IEnumerable e && !(value is string))
            {
                var parts = new List<string>();
                foreach (var o in e) parts.Add(Convert.ToString(o, CultureInfo.InvariantCulture));
                return string.Join(", ", parts);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        // One page, US letter, Helvetica (WinAnsiEncoding); long lines are wrapped, extra lines dropped.
        private static byte[] BuildPdf(List<string> lines)
        {
            var content = new StringBuilder();
            content.Append("BT\n/F1 10 Tf\n12 TL\n50 750 Td\n");
            int count = 0;
            foreach (var line in lines)
                foreach (var piece in Wrap(line, 95))
                {
                    if (count++ >= 58) break;
                    content.Append('(').Append(Escape(piece)).Append(") Tj T*\n");
                }
            content.Append("ET\n");
            byte[] stream = Latin1(content.ToString());

            var objects = new List<byte[]>
            {
                Latin1("<< /Type /Catalog /Pages 2 0 R >>"),
                Latin1("<< /Type /Pages /Kids [3 0 R] /Count 1 >>"),
                Latin1("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>"),
                Latin1("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"),
                Concat(Latin1("<< /Length " + stream.Length + " >>\nstream\n"), stream, Latin1("endstream"))
            };

            var ms = new MemoryStream();
            Write(ms, Latin1("%PDF-1.4\n%\xE2\xE3\xCF\xD3\n"));
            var offsets = new List<long>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(ms.Position);
                Write(ms, Latin1((i + 1) + " 0 obj\n"));
                Write(ms, objects[i]);
                Write(ms, Latin1("\nendobj\n"));
            }
            long xref = ms.Position;
            var sb = new StringBuilder();
            sb.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var off in offsets) sb.Append(off.ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n")
              .Append(xref).Append("\n%%EOF\n");
            Write(ms, Latin1(sb.ToString()));
            return ms.ToArray();
        }

        private static IEnumerable<string> Wrap(string s, int width)
        {
            s = (s ?? "").Replace("\r", " ").Replace("\n", " ");
            if (s.Length == 0) { yield return s; yield break; }
            for (int i = 0; i < s.Length; i += width)
                yield return s.Substring(i, Math.Min(width, s.Length - i));
        }

        // Literal string escaping; characters outside Latin-1 become '?'.
        private static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '(' || c == ')') sb.Append('\\').Append(c);
                else if (c < 32 || c > 255 || (c >= 127 && c < 160)) sb.Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        private static byte[] Latin1(string s)
        {
            var b = new byte[s.Length];
            for (int i = 0; i < s.Length; i++) b[i] = (byte)(s[i] <= 255 ? s[i] : '?');
            return b;
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var ms = new MemoryStream();
            foreach (var p in parts) Write(ms, p);
            return ms.ToArray();
        }

        private static void Write(Stream s, byte[] b) { s.Write(b, 0, b.Length); }
    }
}
