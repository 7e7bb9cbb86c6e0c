/*
 * Waiting window whose closing is driven by its FormController. A close request already pending at
 * construction is taken over from ClosePending. Any request that arrives before the window is
 * shown only sets closeRequested, and OnShown acts on it right after signalling controller.Shown.
 */
using System;
using System.Windows.Forms;

namespace RemoteSignerKSPLib.Forms
{
    /// <summary>
    /// Window shown while the library waits for the server; closed through its FormController
    /// </summary>
    public partial class FormWorking : Form
    {
        private FormController controller;
        private bool closeRequested = false;

        public FormWorking(FormController controller)
        {
            InitializeComponent();
            this.controller = controller;
            controller.CloseRequested += Controller_CloseRequested;
            if (controller.ClosePending) {
                controller.ClosePending = false;
                closeRequested = true;
            }
        }

        public void setApp(string app)
        {
            lblApp.Text = app;
        }

        private void Controller_CloseRequested()
        {
            closeRequested = true;
            // Without a window handle BeginInvoke can't be used, so the flag alone makes OnShown
            // close the form. With a handle, Close runs on the form's own thread, whatever thread
            // raises the event.
            if (IsHandleCreated) {
                BeginInvoke(new MethodInvoker(Close));
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            controller.Shown.Set();
            if (closeRequested) {
                Close();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            controller.CloseRequested -= Controller_CloseRequested;
            base.OnFormClosed(e);
        }
    }
}
