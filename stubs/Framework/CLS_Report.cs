// Stand-in for the host's report runner (LORVAVEX.MINETRA.WinForms.eBook.CLS_Report): LoadRPT gives a Crystal
// ReportDocument (the Crystal stand-in), PerformReport shows a plain modal preview (CLS_ReportPreviewForm) that
// lists the report's name and, for each voucher id passed, the QR text stored for it (table eBookQRCode).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.WinForms.eBook
{
    public class CLS_Report
    {
        /// <summary>Loads a Crystal report file; each entry of <paramref name="parameterValues"/> (may be null) is set as a parameter.</summary>
        public static ReportDocument LoadRPT(string rptFilePath, Hashtable parameterValues)
        {
            var doc = new ReportDocument();
            doc.Load(rptFilePath);
            if (parameterValues != null)
                foreach (DictionaryEntry e in parameterValues)
                    doc.SetParameterValue(Convert.ToString(e.Key), e.Value);
            return doc;
        }

        /// <summary>
        /// Shows the report's preview, modal. <paramref name="ids"/> holds comma-separated voucher id lists
        /// ("12,15,40"); <paramref name="mode"/> 0 = preview (the only mode).
        /// </summary>
        public void PerformReport(int reportId, ArrayList ids, int mode)
        {
            CLS_ReportInfo report = new CLS_ReportBAL().GetReport(reportId)
                ?? throw new Exception(string.Format("No se ha encontrado el reporte {0}.", reportId));

            var idList = new List<int>();
            foreach (object o in ids ?? new ArrayList())
                foreach (string part in Convert.ToString(o).Split(','))
                    if (int.TryParse(part.Trim(), out int id) && !idList.Contains(id))
                        idList.Add(id);

            var text = new StringBuilder();
            text.AppendLine("Reporte: " + report.Name);
            if (!string.IsNullOrEmpty(report.Description)) text.AppendLine(report.Description);
            text.AppendLine("Comprobantes: " + string.Join(",", idList));
            text.AppendLine();
            foreach (int id in idList)
            {
                DataTable qr = Db.Query(null, "SELECT QRText FROM eBookQRCode WHERE IdSec = @id ORDER BY Id", "@id", id);
                if (qr.Rows.Count == 0)
                    text.AppendLine(string.Format("ID {0}: (sin código QR)", id));
                foreach (DataRow r in qr.Rows)
                    text.AppendLine(string.Format("ID {0}: {1}", id, Db.Str(r["QRText"])));
            }

            using (var preview = new CLS_ReportPreviewForm(report.Name, text.ToString()))
                preview.ShowDialog(Form.ActiveForm);
        }
    }

    /// <summary>The report runner's plain preview window (Name "ReportPreviewForm"); ReportText is what it shows.</summary>
    public class CLS_ReportPreviewForm : Form
    {
        private readonly TextBox _text;

        public CLS_ReportPreviewForm(string reportName, string reportText)
        {
            Name = "ReportPreviewForm";
            Text = "Vista previa: " + reportName;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(760, 480);
            ShowInTaskbar = false;
            _text = new TextBox
            {
                Name = "ReportTextBox", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), Text = reportText.Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
            };
            var close = new Button { Name = "CloseButton", Text = "Cerrar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(_text);
            Controls.Add(close);
            AcceptButton = close;
            CancelButton = close;
        }

        public string ReportText => _text.Text;
    }
}
