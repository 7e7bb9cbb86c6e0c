/*
 * Lets the user edit four server settings. The boxes start from the values RemoteSignerClient
 * exposes. Save writes each box's text, unchecked, to a value of the same name under the client's
 * registry key in the current user's hive, then closes the window.
 */
using System;
using System.Windows.Forms;
using RemoteSignerKSPLib;

namespace RemoteSignerKSPConfig
{
    /// <summary>
    /// Debug window: the server settings that RemoteSignerClient reads
    /// </summary>
    public partial class FormSettings : Form
    {
        public FormSettings()
        {
            InitializeComponent();
            txtServiceBaseUrl.Text = RemoteSignerClient.SERVICE_BASE_URL;
            txtServiceRootPath.Text = RemoteSignerClient.SERVICE_ROOT_PATH;
            txtRealm.Text = RemoteSignerClient.REALM;
            txtClientId.Text = RemoteSignerClient.CLIENT_ID;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing here checks the text, and closing the window any other way writes nothing.
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "SERVICE_BASE_URL", txtServiceBaseUrl.Text);
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "SERVICE_ROOT_PATH", txtServiceRootPath.Text);
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "REALM", txtRealm.Text);
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CLIENT_ID", txtClientId.Text);
            Close();
        }
    }
}
