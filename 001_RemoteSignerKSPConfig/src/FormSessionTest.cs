/*
 * Runs one login, refresh and session-info round trip on the client it is given, and shows the
 * result in the read-only box. The refresh uses the refresh token that the login just produced.
 * Success prints the user id, whether the refresh token changed, and the session info as indented
 * JSON. Any exception along the way replaces all of that with its message alone.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using RemoteSignerKSPLib;

namespace RemoteSignerKSPConfig
{
    /// <summary>
    /// Debug window: logs in, restores the session from its refresh token and shows the session info
    /// </summary>
    public partial class FormSessionTest : Form
    {
        /// <summary>
        /// Belongs to the caller, so login state set by this window stays on that object.
        /// </summary>
        private RemoteSignerClient client;

        public FormSessionTest(RemoteSignerClient client)
        {
            InitializeComponent();
            this.client = client;
            txtEmail.Text = RemoteSignerClient.CLOUD_USERNAME;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                client.Login(txtEmail.Text, txtPassword.Text, "FormSessionTest");
                // Saved before the refresh so the report can compare it with the token held
                // afterwards; true means the refresh swapped it.
                string refreshToken = client.AccessToken.refresh_token;
                client.RefreshSession(refreshToken, "FormSessionTest");
                // A refresh that throws nothing but leaves the client logged out is turned into an
                // exception, so it ends in the same catch block as any other failure.
                if (!client.IsLoggedIn)
                {
                    throw new Exception("Session not restored from the refresh token");
                }
                client.ReadSessionInfo(true);
                txtResult.Text = "Logged in as " + client.UserId + Environment.NewLine +
                                 "Session restored, new refresh token: " + (client.AccessToken.refresh_token != refreshToken) + Environment.NewLine +
                                 JsonConvert.SerializeObject(client.SessionInfo, Formatting.Indented);
            }
            catch (Exception ex)
            {
                txtResult.Text = ex.Message;
            }
        }
    }
}
