/*
 * Drives the configuration program's windows (FormStart and FormMain) the way a user would,
 * reaching their private controls by field name through Get and checking the registry values the
 * program writes under RemoteSignerClient.REGISTRY_KEY. Most tests build a fresh main window with
 * ShowMain and then log in through Login. Login fills the e-mail and password boxes and clicks the
 * button inside WithDialogs, so any modal message box is closed and reported as "TypeName:Title".
 * The constructor clears the saved login before every test, and Dispose closes the window and puts
 * back the thread's UI culture. The "ui" collection keeps these tests from running in parallel
 * with the library tests, which also open windows.
 */
using RemoteSignerKSPConfig;
using RemoteSignerKSPLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static RemoteSignerKSP.Tests.TestEnvironment;

namespace RemoteSignerKSP.Tests
{
    /// <summary>
    /// The configuration program's jobs C1-C11, through its own windows
    /// </summary>
    [Collection("ui")]
    public class ConfigProgramTests : IDisposable
    {
        /// <summary>
        /// Captured when the test class is built so that Dispose can restore it, because choosing a
        /// language in the program may change the thread's UI culture.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
        /// <summary>
        /// Stays null until ShowMain runs, so Dispose closes it only when a test opened it and has
        /// not already closed it.
        /// </summary>
        private FormMain form;

        public ConfigProgramTests()
        {
            // Keeps the service address pointing at the shared server but writes null for the user
            // name and password, so no login saved by an earlier test fills the form.
            SaveLogin(null, null);
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed) {
                form.Close();
            }
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        private T Control<T>(string name)
        {
            // Reads a private field of the current main window by name; without a prior ShowMain,
            // form is null and the lookup throws.
            return Get<T>(form, name);
        }

        private void ShowMain()
        {
            form = new FormMain();
            form.Show();
            // Processes the messages queued by Show, such as loading and activation, before the
            // test touches any control.
            Application.DoEvents();
        }

        private string[] Login(string password)
        {
            Control<TextBox>("txtEmail").Text = Email;
            Control<TextBox>("txtPassword").Text = password;
            // Each modal window the click opened appears in the result; a successful login opens
            // none, while a failed one shows a single message box.
            return WithDialogs(() => Control<Button>("btnLogin").PerformClick()).ToArray();
        }

        /// <summary>
        /// The certificate grid's row of that display name
        /// </summary>
        private GridItem GridItem(string label)
        {
            // The grid exposes only its selected row, so the code climbs parent links to the root
            // and then searches the whole tree by label.
            GridItem root = Control<PropertyGrid>("pgCertificate").SelectedGridItem;
            while (root.Parent != null) {
                root = root.Parent;
            }
            // Declared as null first so that the lambda on the next line can refer to itself.
            Func<GridItem, IEnumerable<GridItem>> all = null;
            // Yields an item before its children, depth first: the root, then the first child and
            // its whole subtree, then the second child. First throws when no row has the label.
            all = item => new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(all));
            return all(root).First(item => item.Label == label);
        }

        private void AssertNotLoggedIn()
        {
            // Together these checks describe the state after a failed login: the not-logged-in
            // status is back, the login button works again and the certificate details stay
            // disabled.
            Assert.True(Control<ToolStripStatusLabel>("statusNotLoggedIn").Visible);
            Assert.False(Control<ToolStripStatusLabel>("statusLoggingIn").Visible);
            Assert.True(Control<Button>("btnLogin").Enabled);
            Assert.False(Control<GroupBox>("grpCertificateInfo").Enabled);
        }

        [Fact]
        public void LanguageSwitchesTheTextsAndStartOpensTheMainWindowInIt()
        {
            FormStart start = new FormStart();
            start.Show();
            bool closed = false;
            start.FormClosed += (s, e) => closed = true;
            // The start window opens with English chosen.
            Assert.True(Get<RadioButton>(start, "optEnglish").Checked);
            Assert.Equal("Choose the language", Get<Label>(start, "label1").Text);

            // Checking the Romanian option re-labels the window at once.
            Get<RadioButton>(start, "optRomanian").Checked = true;
            Assert.Equal("Alegeți limba", Get<Label>(start, "label1").Text);

            // Start opens the main window, which shows its Romanian title, and saves "ro-RO" as
            // the language.
            string[] opened = WithDialogs(() => Get<Button>(start, "btnStart").PerformClick()).ToArray();
            Assert.Equal(new[] { "FormMain:RemoteSigner - Configurare" }, opened);
            Assert.Equal("ro-RO", RemoteSignerClient.LANGUAGE);
            // Clears the saved language so that later tests start in English.
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "LANGUAGE", null);
            // Processes pending messages so the start window's close runs and sets the flag.
            Application.DoEvents();
            Assert.True(closed);
        }

        [Fact]
        public void LoginShowsTheAccountAndTheCertificatesAndASelectionFillsTheGridReadOnly()
        {
            ShowMain();
            // A correct password opens no dialog.
            Assert.Empty(Login(Password));

            Assert.Equal(Email, Control<Label>("lblAccountInfo").Text);
            // The account has two certificates, listed in this order; the first one is selected
            // after login.
            Assert.Equal(new object[] { TestEnvironment.Guid, SecondGuid }, Control<ComboBox>("cmbCertificates").Items.Cast<object>());
            Assert.True(Control<GroupBox>("grpOptions").Enabled);
            GridItem email = GridItem("Email");
            Assert.Equal(Email, email.Value);
            // The grid shows the certificate details read-only.
            Assert.True(email.PropertyDescriptor.IsReadOnly);
            Assert.True(Control<Button>("btnRegister").Enabled);
            Assert.Equal(TestEnvironment.Guid, GridItem("ID").Value);

            // Choosing the second certificate refills the grid with its ID.
            Control<ComboBox>("cmbCertificates").SelectedIndex = 1;
            Assert.Equal(SecondGuid, GridItem("ID").Value);

            // Emptying the list locally shows that Refresh reloads both certificates from the
            // server.
            Control<ComboBox>("cmbCertificates").Items.Clear();
            Control<Button>("btnRefresh").PerformClick();
            Assert.Equal(2, Control<ComboBox>("cmbCertificates").Items.Count);
        }

        [Fact]
        public void AWrongPasswordOrAnUnreachableServerEndsInAMessageAndTheNotLoggedInState()
        {
            ShowMain();
            // A wrong password ends in one message box.
            Assert.Equal(new[] { "MessageBoxForm:RemoteSigner" }, Login("wrong"));
            AssertNotLoggedIn();

            // The login is expected to fail to connect at this address; the next test's
            // constructor writes the shared server's address back.
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "SERVICE_BASE_URL", "http://127.0.0.1:1");
            Assert.Equal(new[] { "MessageBoxForm:RemoteSigner" }, Login(Password));
            AssertNotLoggedIn();
        }

        [Fact]
        public void ViewCertificateWritesItToATemporaryFileForTheSystemViewer()
        {
            ShowMain();
            Login(Password);
            // Lists the existing .crt files first, so the one that View writes can be told apart.
            string[] before = Directory.GetFiles(Path.GetTempPath(), "*.crt");

            // The viewer launch may throw, so the exception is recorded and examined instead of
            // failing the test.
            Exception opening = Record.Exception(() => Control<Button>("btnViewCertificate").PerformClick());

            // Mono's shell execute refuses to open a file that is not a program ("Access denied")
            Assert.True(opening == null || (opening is Win32Exception && Type.GetType("Mono.Runtime") != null));
            // Single requires exactly one new certificate file.
            string written = Directory.GetFiles(Path.GetTempPath(), "*.crt").Except(before).Single();
            // The file holds the selected certificate's pemCRT text unchanged.
            Assert.Equal(Control<RemoteSignerClient>("client").Certificate.pemCRT, File.ReadAllText(written));
            File.Delete(written);
        }

        [Fact]
        public void RegisterCertificateThenReadTheInstalledOne()
        {
            ShowMain();
            Login(Password);
            // Registering confirms with one message box, after which the certificate can be read
            // back from the store by its GUID.
            Assert.Equal(new[] { "MessageBoxForm:RemoteSigner" }, WithDialogs(() => Control<Button>("btnRegister").PerformClick()));
            X509Certificate2 installed = CertificateInstaller.ReadInstalledCertificate(TestEnvironment.Guid);
            Assert.Equal(Email, installed.GetNameInfo(X509NameType.EmailName, false));

            // Reading the installed certificate reports it in a message box and fills the grid
            // with its subject.
            Assert.Equal(new[] { "MessageBoxForm:Certificate" }, WithDialogs(() => Control<ToolStripMenuItem>("readInstalledCertificateToolStripMenuItem").PerformClick()));
            Assert.Equal(installed.Subject, GridItem("Subject").Value);

            // With the CERT_ value for the GUID cleared, the read still shows a message but leaves
            // the grid empty.
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CERT_" + TestEnvironment.Guid, null);
            Assert.Equal(new[] { "MessageBoxForm:Certificate" }, WithDialogs(() => Control<ToolStripMenuItem>("readInstalledCertificateToolStripMenuItem").PerformClick()));
            Assert.Null(Control<PropertyGrid>("pgCertificate").SelectedObject);
        }

        [Fact]
        public void SaveLoginStoresAndClearsTheLoginThatTheNextStartFillsIn()
        {
            ShowMain();
            Login(Password);
            Control<CheckBox>("chkSaveLogin").Checked = true;
            // Saving shows a message, which is closed.
            WithDialogs(() => Control<Button>("btnOptionsSave").PerformClick());
            Assert.Equal(Email, RemoteSignerClient.CLOUD_USERNAME);
            Assert.Equal(Password, RemoteSignerClient.CLOUD_PASSWORD);
            // Closing and reopening shows whether the next start fills in the saved login.
            form.Close();

            ShowMain();
            // The handler that fills in the saved login is invoked directly through reflection
            // rather than waiting for the window to be activated.
            form.GetType().GetMethod("FormMain_Activated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            Assert.True(Control<CheckBox>("chkSaveLogin").Checked);
            Assert.Equal(Email, Control<TextBox>("txtEmail").Text);
            Assert.Equal(Password, Control<TextBox>("txtPassword").Text);

            Login(Password);
            // Saving again with the box unchecked removes both registry values.
            Control<CheckBox>("chkSaveLogin").Checked = false;
            WithDialogs(() => Control<Button>("btnOptionsSave").PerformClick());
            Assert.False(RegistryHelper.HKCU_RegKeyValueExists(RemoteSignerClient.REGISTRY_KEY, "CLOUD_USERNAME"));
            Assert.False(RegistryHelper.HKCU_RegKeyValueExists(RemoteSignerClient.REGISTRY_KEY, "CLOUD_PASSWORD"));
        }

        [Fact]
        public void ProgramCloseLogsOut()
        {
            ShowMain();
            Login(Password);
            RemoteSignerClient client = Control<RemoteSignerClient>("client");
            // Kept from before the close to check afterwards that the session cannot be refreshed
            // with it.
            string refreshToken = client.AccessToken.refresh_token;

            // The Close menu item disposes the window and logs the client out.
            Control<ToolStripMenuItem>("closeToolStripMenuItem").PerformClick();

            Assert.True(form.IsDisposed);
            Assert.False(client.IsLoggedIn);
            // The old refresh token no longer renews the session, so the client stays logged out.
            client.RefreshSession(refreshToken, "test");
            Assert.False(client.IsLoggedIn);
        }

        [Fact]
        public void DebugMenuEditsTheSettingsSignsAndTestsTheSession()
        {
            ShowMain();
            // The debug menu is revealed by Ctrl+Alt+Shift+A released in the password box; the key
            // handler is called directly with that combination.
            form.GetType().GetMethod("txtPassword_KeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { form, new KeyEventArgs(Keys.A | Keys.Control | Keys.Alt | Keys.Shift) });
            Assert.True(Control<ToolStripMenuItem>("debugToolStripMenuItem").Available);

            string baseUrl = RemoteSignerClient.SERVICE_BASE_URL;
            // The settings dialog shows the current base URL; a new client ID is typed in and
            // accepted, which saves it.
            WithDialogs(() => Control<ToolStripMenuItem>("settingsToolStripMenuItem").PerformClick(), settings => {
                Assert.Equal(baseUrl, settings.Controls["txtServiceBaseUrl"].Text);
                settings.Controls["txtClientId"].Text = "debug-client";
                ((Button)settings.AcceptButton).PerformClick();
            });
            Assert.Equal("debug-client", RemoteSignerClient.CLIENT_ID);

            Login(Password);
            string signature = null, hash = null;
            // The sign test may first ask for a one-time code, which is answered from the outbox.
            // The other dialog is the sign test itself: accepting it fills in the hash and
            // signature, which are then read.
            WithDialogs(() => Control<ToolStripMenuItem>("signTestToolStripMenuItem").PerformClick(), dialog => {
                if (dialog.Name == "FormOtpCode") {
                    AnswerOtp(dialog);
                    return;
                }
                ((Button)dialog.AcceptButton).PerformClick();
                hash = dialog.Controls["txtHash"].Text;
                signature = dialog.Controls["txtSignature"].Text;
                dialog.Close();
            });
            // Takes the public key from the selected certificate to check the signature.
            RSA key = (RSA)new X509Certificate2(Convert.FromBase64String(Control<RemoteSignerClient>("client").Certificate.pemCRT)).PublicKey.Key;
            // The hash shown is the Base64 SHA-256 of the UTF-8 sample text.
            Assert.Equal(Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Sample text to sign"))), hash);
            Assert.True(key.VerifyHash(Convert.FromBase64String(hash), Convert.FromBase64String(signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));

            string result = null;
            // The session test logs in, restores the session and lists the certificates, reporting
            // each step in its result box.
            WithDialogs(() => Control<ToolStripMenuItem>("sessionTestToolStripMenuItem").PerformClick(), dialog => {
                dialog.Controls["txtEmail"].Text = Email;
                dialog.Controls["txtPassword"].Text = Password;
                ((Button)dialog.AcceptButton).PerformClick();
                result = dialog.Controls["txtResult"].Text;
                dialog.Close();
            });
            Assert.Contains("Logged in as " + Email, result);
            Assert.Contains("Session restored, new refresh token: True", result);
            Assert.Contains(TestEnvironment.Guid, result);
            // Clears the client ID so that later tests use the usual one.
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CLIENT_ID", null);
        }

        [Fact]
        public void LoginTellsOfANewerLibraryVersion()
        {
            // Starts a second server on its own port that reports a newer library version. Login
            // still succeeds and shows one message telling of that version.
            Process server = StartServer("--port 18199 --ksplib-version 99.0");
            try {
                RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "SERVICE_BASE_URL", "http://127.0.0.1:18199");
                ShowMain();
                Assert.Equal(new[] { "MessageBoxForm:RemoteSigner" }, Login(Password));
                Assert.Equal(Email, Control<Label>("lblAccountInfo").Text);
            } finally {
                // Runs even when an assert fails, so the window closes and the extra server stops,
                // freeing its port.
                form.Close();
                server.Kill();
            }
        }
    }
}
