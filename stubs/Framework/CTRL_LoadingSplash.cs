// Stand-in for the host's loading splash (LORVAVEX.PROCNASA.Controls.CTRL_LoadingSplash): a small panel over
// its parent form showing a caption and a description while work runs. SetCaption/SetDescription show it too.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace LORVAVEX.PROCNASA.Controls
{
    public class CTRL_LoadingSplash : UserControl
    {
        public enum eLoadingType { WithSplash, WithoutSplash }

        private readonly Form _parent;
        private readonly Label _caption = new Label { Name = "CaptionLabel", Dock = DockStyle.Top, Height = 26, Font = new Font(SystemFonts.DefaultFont.FontFamily, 10f, FontStyle.Bold) };
        private readonly Label _description = new Label { Name = "DescriptionLabel", Dock = DockStyle.Fill };
        private readonly HorzAlignment _alignment;

        public CTRL_LoadingSplash(Form parent) : this(parent, eLoadingType.WithSplash, HorzAlignment.Center) { }

        public CTRL_LoadingSplash(Form parent, eLoadingType loadingType, HorzAlignment alignment)
        {
            _parent = parent ?? throw new ArgumentNullException(nameof(parent));
            LoadingType = loadingType;
            _alignment = alignment;
            Name = "LoadingSplash";
            Size = new Size(320, 70);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = loadingType == eLoadingType.WithSplash ? SystemColors.Info : SystemColors.Window;
            Padding = new Padding(8, 6, 8, 6);
            var align = alignment == HorzAlignment.Near ? ContentAlignment.MiddleLeft
                : alignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            _caption.TextAlign = align;
            _description.TextAlign = align;
            Controls.Add(_description);
            Controls.Add(_caption);
            Visible = false;
            _parent.Controls.Add(this);
            _parent.Resize += (s, e) => Place();
        }

        public eLoadingType LoadingType { get; }
        public string Caption => _caption.Text;
        public string Description => _description.Text;
        /// <summary>Whether the splash is showing.</summary>
        public bool IsShowing => Visible;

        public void Show(string caption, string description)
        {
            _caption.Text = caption ?? string.Empty;
            _description.Text = description ?? string.Empty;
            Display();
        }

        public void SetCaption(string caption)
        {
            _caption.Text = caption ?? string.Empty;
            Display();
        }

        public void SetDescription(string description)
        {
            _description.Text = description ?? string.Empty;
            Display();
        }

        public new void Hide()
        {
            Visible = false;
        }

        private void Display()
        {
            Place();
            Visible = true;
            BringToFront();
            Refresh();
        }

        private void Place()
        {
            Size client = _parent.ClientSize;
            int x = _alignment == HorzAlignment.Near ? 12
                : _alignment == HorzAlignment.Far ? client.Width - Width - 12 : (client.Width - Width) / 2;
            Location = new Point(Math.Max(0, x), Math.Max(0, (client.Height - Height) / 2));
        }
    }
}
