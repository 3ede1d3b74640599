/*
 * Shows one voucher's XML in a read-only, monospaced text box, with the UUID in the title bar. The
 * caller assigns gMaestraInfo before the form opens. On Load, FormatXML re-indents the XML when it
 * parses and otherwise returns the text as it came. A null voucher gives an empty box and a title
 * ending in "Visor de XML - ". Escape closes the form, because KeyPreview sends keys to the form
 * first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

namespace AuditaNETFenreVik.Forms
{
    /// <summary>
    /// Visor del XML de un comprobante (Ver XML y Ver XML Acuse). Muestra gMaestraInfo.XML con
    /// sangria, de solo lectura; el titulo lleva el UUID.
    /// </summary>
    public partial class xANV100010 : XtraForm
    {
        private TextBox XMLtextBox;

        /// <summary>
        /// Comprobante a mostrar; se asigna antes de ShowDialog.
        /// </summary>
        public CLS_gMaestraInfo gMaestraInfo { get; set; }

        public xANV100010()
        {
            InitializeComponent();
        }

        private void xANV100010_Load(object sender, EventArgs e)
        {
            string sUUID = gMaestraInfo != null ? gMaestraInfo.uuid : string.Empty;
            this.Text = string.Format("Visor de XML - {0}", sUUID);
            this.XMLtextBox.Text = FormatXML(gMaestraInfo != null ? gMaestraInfo.XML : string.Empty);
            // Leaves the caret at the start with nothing selected, so the box opens at the top of
            // the document.
            this.XMLtextBox.Select(0, 0);
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so this handler sees Escape even while the
        /// text box has focus.
        /// </summary>
        private void xANV100010_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Devuelve el XML con sangria; si no es XML valido lo devuelve tal cual.
        /// </summary>
        private static string FormatXML(string sXML)
        {
            // Null, empty or blank input returns an empty string without attempting a parse.
            if (string.IsNullOrWhiteSpace(sXML))
                return string.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                // Trimming is needed because LoadXml rejects any whitespace in front of an XML
                // declaration.
                doc.LoadXml(sXML.Trim());
                // With NewLineHandling.Replace, line breaks inside text nodes are also rewritten
                // as \r\n, which is the line break a multiline TextBox displays.
                XmlWriterSettings settings = new XmlWriterSettings { Indent = true, IndentChars = "  ", NewLineChars = "\r\n", NewLineHandling = NewLineHandling.Replace };
                // A plain StringWriter reports UTF-16. This one reports UTF-8, so an encoding the
                // XmlWriter writes into a declaration says utf-8.
                using (StringWriter sw = new Utf8StringWriter())
                {
                    // The XmlWriter is disposed before ToString so that its buffered output is
                    // flushed into the StringWriter first.
                    using (XmlWriter writer = XmlWriter.Create(sw, settings))
                        doc.Save(writer);
                    return sw.ToString();
                }
            }
            catch (XmlException)
            {
                return sXML;
            }
        }

        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }

        private void InitializeComponent()
        {
            this.XMLtextBox = new TextBox();
            this.SuspendLayout();
            // 
            // XMLtextBox
            // 
            this.XMLtextBox.Dock = DockStyle.Fill;
            this.XMLtextBox.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.XMLtextBox.Multiline = true;
            this.XMLtextBox.Name = "XMLtextBox";
            this.XMLtextBox.ReadOnly = true;
            this.XMLtextBox.ScrollBars = ScrollBars.Both;
            this.XMLtextBox.WordWrap = false;
            this.XMLtextBox.BackColor = SystemColors.Window;
            // 
            // xANV100010
            // 
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.XMLtextBox);
            this.KeyPreview = true;
            this.Name = "xANV100010";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Visor de XML";
            this.Load += new EventHandler(this.xANV100010_Load);
            this.KeyDown += new KeyEventHandler(this.xANV100010_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
