// Stand-in for the maker's base ribbon form (LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm): a ribbon at the
// top, the client panel filling the rest and a status bar with the form's name and the program message. The
// base controls exist before the derived form's InitializeComponent runs (they are made in the constructor).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace LORVAVEX.MINETRA.WinForms
{
    public class eBookGeneralRibbonForm : RibbonForm
    {
        public DevExpress.XtraBars.Ribbon.RibbonControl RibbonControl;
        public DevExpress.XtraEditors.PanelControl ClientPanel;
        public DevExpress.Utils.ImageCollection GeneralSmallImageCollection;
        public DevExpress.XtraEditors.Repository.RepositoryItemProgressBar RepositoryItemProgressBar1;
        public DevExpress.XtraBars.Ribbon.RibbonStatusBar RibbonStatusBar;
        /// <summary>Status-bar item showing the form's name (the screens set its Caption).</summary>
        public BarStaticItem FormNameBarStaticItem;
        /// <summary>Status-bar item showing the text of SetProgramMessage.</summary>
        public BarStaticItem ProgramMessageBarStaticItem;

        /// <summary>The screens' re-entrancy guard: handlers run only while it is true.</summary>
        public bool bEnableEvents = true;
        /// <summary>True until the screen's first activation.</summary>
        public bool bStart = true;

        public eBookGeneralRibbonForm()
        {
            RibbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl { Name = "RibbonControl" };
            ClientPanel = new DevExpress.XtraEditors.PanelControl { Name = "ClientPanel", Dock = DockStyle.Fill };
            GeneralSmallImageCollection = new DevExpress.Utils.ImageCollection();
            RepositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            FormNameBarStaticItem = new BarStaticItem { Name = "FormNameBarStaticItem", Caption = string.Empty };
            ProgramMessageBarStaticItem = new BarStaticItem { Name = "ProgramMessageBarStaticItem", Caption = string.Empty };
            RibbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar { Name = "RibbonStatusBar", Ribbon = RibbonControl };
            RibbonStatusBar.ItemLinks.Add(FormNameBarStaticItem);
            RibbonStatusBar.ItemLinks.Add(ProgramMessageBarStaticItem);
            RibbonControl.StatusBar = RibbonStatusBar;
            RibbonControl.Images = GeneralSmallImageCollection;

            SuspendLayout();
            // Docking runs from the last control added to the first: ribbon (top), status bar (bottom), then the panel.
            Controls.Add(ClientPanel);
            Controls.Add(RibbonStatusBar);
            Controls.Add(RibbonControl);
            ResumeLayout(false);
        }

        /// <summary>What the designer says the form is for.</summary>
        [DefaultValue("")]
        public string DescripcionFormulario { get; set; } = string.Empty;
        public DateTime FechaCreacionFormulario { get; set; }
        public DateTime FechaModificacionFormulario { get; set; }
        [DefaultValue("")]
        public string ProgramadorAutor { get; set; } = string.Empty;
        [DefaultValue("")]
        public string ProgramadorUltimaModificación { get; set; } = string.Empty;

        /// <summary>The text last set by SetProgramMessage.</summary>
        public string ProgramMessage => ProgramMessageBarStaticItem.Caption;

        /// <summary>Shows a message in the status bar (from any thread).</summary>
        public void SetProgramMessage(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke((Action<string>)SetProgramMessage, message);
                return;
            }
            ProgramMessageBarStaticItem.Caption = message ?? string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                GeneralSmallImageCollection?.Dispose();
                RepositoryItemProgressBar1?.Dispose();
                FormNameBarStaticItem?.Dispose();
                ProgramMessageBarStaticItem?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
