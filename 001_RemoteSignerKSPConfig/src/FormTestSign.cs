/*
 * Signs the base64 SHA-256 of a typed text with the certificate whose guid was passed in. Each
 * edit of the text recomputes the hash box.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using RemoteSignerKSPLib;

namespace RemoteSignerKSPConfig
{
    /// <summary>
    /// Debug window: signs a hash with the selected certificate
    /// </summary>
    public partial class FormTestSign : Form
    {
        private RemoteSignerClient client;
        private string guid;

        public FormTestSign(RemoteSignerClient client, string guid)
        {
            InitializeComponent();
            this.client = client;
            this.guid = guid;
            lblCertificate.Text = guid;
            // Setting this text raises TextChanged, so the hash box is filled before the window is
            // shown.
            txtData.Text = "Sample text to sign";
        }

        private void txtData_TextChanged(object sender, EventArgs e)
        {
            using (SHA256 sha = SHA256.Create())
            {
                txtHash.Text = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(txtData.Text)));
            }
        }

        private void btnSign_Click(object sender, EventArgs e)
        {
            // The hash box stays editable, so a hand-typed value is sent as is. A null result from
            // SignHash shows the failure note instead.
            txtSignature.Text = client.SignHash(txtHash.Text, guid) ?? "Signing failed (see the log)";
        }
    }
}
