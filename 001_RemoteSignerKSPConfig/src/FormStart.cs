/*
 * Asks for the UI language before the main form starts: it applies the stored
 * RemoteSignerClient.LANGUAGE culture, relabels every control when the radio choice changes, and
 * on start saves the chosen culture name under the registry key. It then hides itself, shows
 * FormMain as a modal dialog, and closes once that dialog has closed.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using RemoteSignerKSPLib;

namespace RemoteSignerKSPConfig
{
    public partial class FormStart : Form
    {
        private System.ComponentModel.ComponentResourceManager resManager;

        public FormStart()
        {
            string regLanguage = RemoteSignerClient.LANGUAGE;
            // Set before InitializeComponent so the designer resources load in this culture; a
            // name that is not a valid culture throws here.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(regLanguage);

            InitializeComponent();
            resManager = new System.ComponentModel.ComponentResourceManager(this.GetType());

            // Any stored value other than "ro-RO" selects English. Checking English raises
            // CheckedChanged on both radios, so the controls are relabelled right away.
            if (regLanguage == "ro-RO")
                optRomanian.Checked = true;
            else
                optEnglish.Checked = true;
        }
        void ApplyResources(Control parent, System.Globalization.CultureInfo culture)
        {
            resManager.ApplyResources(parent, parent.Name, culture);
            foreach (Control c in parent.Controls)
                ApplyResources(c, culture);
        }
        /// <summary>
        /// Shared by both radios; on a switch it runs once for each, and both runs reach the same
        /// culture.
        /// </summary>
        private void optEnglish_CheckedChanged(object sender, EventArgs e)
        {
            if (optEnglish.Checked)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            else
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ro-RO");

            ApplyResources(this, Thread.CurrentThread.CurrentUICulture);
        }
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Saves the culture name, such as "en-US", that the radios last set on this thread.
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "LANGUAGE", Thread.CurrentThread.CurrentUICulture.Name);

            // Built after the culture is set, so FormMain loads its resources in the chosen
            // language.
            FormMain frm = new FormMain();
            this.Hide();
            frm.FormClosed += Frm_FormClosed;
            frm.ShowDialog();
        }

        private void Frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            BeginInvoke(new MethodInvoker(Close));  //after the dialog's loop, which keeps this form disabled
        }
    }
}
