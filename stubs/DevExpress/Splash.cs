// Stands in for the DevExpress splash screen manager and wait form (DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm):
// shows an instance of the given wait form over its parent form, non-modal, and passes on caption and description.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWaitForm
{
    /// <summary>Base of a wait form; the derived form shows the caption and description it is given.</summary>
    public class WaitForm : DevExpress.XtraEditors.XtraForm
    {
        public WaitForm() { ShowInTaskbar = false; StartPosition = FormStartPosition.Manual; }
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
        readonly Form parent;
        readonly Type waitFormType;
        Form form;

        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            parent = parentForm;
            this.waitFormType = waitFormType;
        }

        public bool IsSplashFormVisible => form != null && !form.IsDisposed && form.Visible;

        /// <summary>Creates the wait form and shows it centred over the parent (nothing when already shown).</summary>
        public void ShowWaitForm() => OnUiThread(() =>
        {
            if (IsSplashFormVisible) return;
            form = (Form)Activator.CreateInstance(waitFormType);
            form.StartPosition = FormStartPosition.Manual;
            form.ShowInTaskbar = false;
            var area = parent != null && parent.Visible ? parent.Bounds : Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
            if (parent != null && parent.Visible) form.Show(parent); else form.Show();
            form.Refresh();
        });

        public void CloseWaitForm() => OnUiThread(() =>
        {
            if (form == null) return;
            form.Close();
            form.Dispose();
            form = null;
        });

        public void SetWaitFormCaption(string caption) => OnUiThread(() => { (form as XtraWaitForm.WaitForm)?.SetCaption(caption); form?.Refresh(); });
        public void SetWaitFormDescription(string description) => OnUiThread(() => { (form as XtraWaitForm.WaitForm)?.SetDescription(description); form?.Refresh(); });

        void OnUiThread(Action action)
        {
            if (parent != null && parent.IsHandleCreated && parent.InvokeRequired) parent.Invoke(action);
            else action();
        }
    }
}
