/*
 * Shows a wait dialog with a bold caption line over a description line. SetCaption and
 * SetDescription hand each text to the DevExpress base and also copy it into the matching label.
 * The labels are created only in InitializeComponent, which the constructor runs before either
 * method can be called.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AuditaNETFenreVik.Forms
{
    /// <summary>
    /// Forma de espera que muestra splashScreenManager1 mientras se exportan comprobantes: un
    /// titulo y una descripcion que la pantalla va cambiando.
    /// </summary>
    public partial class WaitForm1 : DevExpress.XtraWaitForm.WaitForm
    {
        private Label CaptionLabel;
        private Label DescriptionLabel;

        public WaitForm1()
        {
            InitializeComponent();
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            this.CaptionLabel.Text = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            this.DescriptionLabel.Text = description;
        }

        private void InitializeComponent()
        {
            this.CaptionLabel = new Label();
            this.DescriptionLabel = new Label();
            this.SuspendLayout();
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.Font = new Font(this.Font.FontFamily, 10F, FontStyle.Bold);
            this.CaptionLabel.Location = new Point(12, 12);
            this.CaptionLabel.Name = "CaptionLabel";
            this.CaptionLabel.Size = new Size(296, 22);
            this.CaptionLabel.Text = "Espere un momento";
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new Point(12, 40);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new Size(296, 22);
            this.DescriptionLabel.Text = "Cargando...";
            // 
            // WaitForm1
            // 
            this.ClientSize = new Size(320, 74);
            this.Controls.Add(this.CaptionLabel);
            this.Controls.Add(this.DescriptionLabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "WaitForm1";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Espere un momento";
            this.ResumeLayout(false);
        }
    }
}
