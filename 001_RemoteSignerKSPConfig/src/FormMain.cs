/*
 * Signs a user in to the remote signing service through RemoteSignerClient, lists the certificates
 * of that session and shows the chosen one in a property grid, from where it can be opened as a
 * file or registered through CertificateInstaller. A successful login leads into OnLogin, which
 * reads the session and fills the combo box; its selection handler loads client.Certificate, and
 * the view, register and debug actions then read that shared field. Each slow client call is
 * wrapped by hiding one status label and showing another, then calling Application.DoEvents so the
 * new status paints before the call blocks the UI thread. Closing the form logs out first when a
 * session is active.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RemoteSignerKSPLib;
using System.Diagnostics;

namespace RemoteSignerKSPConfig
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Built before InitializeComponent so ApplyResources can use it.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resManager;

        /// <summary>
        /// Stays null until a login attempt or the session test creates it; the close handler and
        /// the login cleanup check for that.
        /// </summary>
        private RemoteSignerClient client = null;

        private String _username;
        private String _password;

        public FormMain()
        {
            resManager = new System.ComponentModel.ComponentResourceManager(this.GetType());
            InitializeComponent();
            
            txtEmail.Text = _username;
            txtPassword.Text = _password;
            // The checkbox shows only whether a password value exists under the registry key, not
            // what it holds.
            chkSaveLogin.Checked = RegistryHelper.HKCU_RegKeyValueExists(RemoteSignerClient.REGISTRY_KEY, "CLOUD_PASSWORD");
        }
        /// <summary>
        /// Walks the control tree depth first and applies the resources keyed by each control's
        /// Name in the given culture.
        /// </summary>
        void ApplyResources(Control parent, System.Globalization.CultureInfo culture)
        {
            resManager.ApplyResources(parent, parent.Name, culture);
            foreach (Control c in parent.Controls)
                ApplyResources(c, culture);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // Each attempt builds a new client and replaces any previous one.
                client = new RemoteSignerClient(null);
                client.CheckForUpdates();
                // The inputs stay disabled during the blocking Login so a second attempt cannot
                // start.
                btnLogin.Enabled = false;
                txtEmail.Enabled = false;
                txtPassword.Enabled = false;
                statusNotLoggedIn.Visible = false;
                statusLoggingIn.Visible = true;
                Application.DoEvents();

                client.Login(txtEmail.Text, txtPassword.Text, this.GetType().Assembly.Location);
                if (client.IsLoggedIn)
                {
                    grpCertificateInfo.Enabled = true;
                    OnLogin();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "RemoteSigner", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs after success and after an exception alike; the inputs come back whenever no
            // logged-in client exists, whether the constructor or Login threw or Login returned
            // without logging in.
            if (client == null || !client.IsLoggedIn)
            {
                statusNotLoggedIn.Visible = true;
                statusLoggingIn.Visible = false;
                btnLogin.Enabled = true;
                txtEmail.Enabled = true;
                txtPassword.Enabled = true;

            }
        }

        /// <summary>
        /// Also run by the refresh button, so it rereads the session and rebuilds the list each
        /// time. Setting SelectedIndex to 0 raises SelectedIndexChanged, which loads the first
        /// certificate; with no certificates nothing is selected and the grid is not refilled here.
        /// </summary>
        private void OnLogin()
        {
            grpOptions.Enabled = true;
            lblAccountInfo.Text = client.UserId;

            statusLoggingIn.Visible = false;
            statusReadingCertificates.Visible = true;
            Application.DoEvents();

            client.ReadSessionInfo();
            cmbCertificates.Items.Clear();
            foreach (string cert in client.SessionInfo.certificates)
            {
                cmbCertificates.Items.Add(cert);
            }
            cmbCertificates.Enabled = true;
            if (cmbCertificates.Items.Count > 0)
            {
                cmbCertificates.SelectedIndex = 0;
            }
            statusReadingCertificates.Visible = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Logout only happens when a session is active; the status labels are swapped around it so
        /// the wait is visible.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (client != null && client.IsLoggedIn)
            {
                statusReady.Visible = false;
                statusLoggingOut.Visible = true;
                Application.DoEvents();

                client.Logout();

                statusReady.Visible = true;
                statusLoggingOut.Visible = false;
                Application.DoEvents();
            }
        }

        private void cmbCertificates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first, so the grid stays empty when there is no selection or when reading
            // the certificate throws.
            pgCertificate.SelectedObject = null;

            if (cmbCertificates.SelectedIndex < 0)
                return;

            statusReady.Visible = false;
            statusReadingCertificate.Visible = true;
            Application.DoEvents();
            // Stores the result in client.Certificate, which the view and register buttons read
            // later.
            client.ReadCertificateInfo(cmbCertificates.SelectedItem.ToString());
            pgCertificate.SelectedObject = new ReadonlyObjectWrapper(client.Certificate);
            btnRegister.Enabled = true;
            btnViewCertificate.Enabled = true;

            statusReady.Visible = true;
            statusReadingCertificate.Visible = false;
        }

        private void btnViewCertificate_Click(object sender, EventArgs e)
        {
            if (client.Certificate == null)
            {
                MessageBox.Show("Certificate info not present! Please refresh certificates !", "RemoteSigner", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A new GUID in the name keeps each view from overwriting an earlier file; the PEM
            // text goes to the temp directory and the shell opens it with whatever handles .crt
            // files.
            String tempFile = Path.GetTempPath() + Guid.NewGuid().ToString() + ".crt";
            File.WriteAllText(tempFile, client.Certificate.pemCRT);
            Process.Start(tempFile);
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                if (client.Certificate == null)
                {
                    MessageBox.Show("Certificate info not present! Please refresh certificates !", "RemoteSigner", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Registers the certificate last loaded by the selection handler or the
                // installed-certificate check, using its PEM text and guid.
                CertificateInstaller.RegisterCertificate(client.Certificate.pemCRT, client.Certificate.guid);
                MessageBox.Show("Certificate registered", "RemoteSigner", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "RemoteSigner", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSettings frm = new FormSettings();
            frm.ShowDialog();
        }

        private void txtPassword_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+Shift+A in the password box reveals the debug menu; no code shown hides it
            // again.
            if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.A)
            {
                debugToolStripMenuItem.Visible = true;
            }
        }

        private void signTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cmbCertificates.SelectedItem == null)
            {
                MessageBox.Show("Select a certificate first");
                return;
            }
            // The test dialog gets the shared client and the selected certificate name.
            FormTestSign frm = new FormTestSign(client, cmbCertificates.SelectedItem.ToString());
            frm.ShowDialog();

        }

        private void FormMain_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so a field the user empties is filled again from the
            // static RemoteSignerClient values the next time the form gains focus.
            if (string.IsNullOrWhiteSpace(txtEmail.Text))
                txtEmail.Text = RemoteSignerClient.CLOUD_USERNAME;
            if (string.IsNullOrWhiteSpace(txtPassword.Text))
                txtPassword.Text = RemoteSignerClient.CLOUD_PASSWORD;
        }

        private void sessionTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Creates a client without logging in when none exists yet.
            if (client == null)
                client = new RemoteSignerClient(null);

            FormSessionTest frm = new FormSessionTest(client);
            frm.ShowDialog();

        }

        private void btnOptionsSave_Click(object sender, EventArgs e)
        {
            // When the box is unchecked, null is passed for both values instead of the field text.
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CLOUD_USERNAME", chkSaveLogin.Checked ? txtEmail.Text : null);
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CLOUD_PASSWORD", chkSaveLogin.Checked ? txtPassword.Text : null);
            MessageBox.Show("OK");
        }

        private void readInstalledCertificateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cmbCertificates.SelectedItem == null)
            {
                MessageBox.Show("Select a certificate first");
                return;
            }
            // Replaces client.Certificate; null here means the installed copy could not be read,
            // and the grid is cleared to match.
            client.ReadInstalledCertificate(cmbCertificates.SelectedItem.ToString());
            if (client.Certificate == null)
            {
                pgCertificate.SelectedObject = null;
                MessageBox.Show("Certificate not properly installed !", "Certificate", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            pgCertificate.SelectedObject = new ReadonlyObjectWrapper(client.Certificate);

            MessageBox.Show("Certificate installed OK !", "Certificate", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Rereads the session and reselects the first certificate.
            OnLogin();
        }
    }
}
