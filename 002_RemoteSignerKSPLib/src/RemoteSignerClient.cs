/*
 * Keeps one user's login state against the identity provider and wraps the signing service's
 * calls. Settings are read from HKCU at every property access. Login or RefreshSession stores the
 * token through OnAccessToken, which sets UserId and IsLoggedIn. Each service call first goes
 * through EnsureAccessToken, which logs in with the saved username and password when logged out
 * and renews an expired token. SignHash registers the hash, shows the one-time code dialog, then
 * confirms the code to get the signature.
 */
using Newtonsoft.Json;
using RemoteSignerKSPLib.Forms;
using RemoteSignerKSPLib.Model;
using System;
using System.Linq;
using System.Windows.Forms;

namespace RemoteSignerKSPLib
{
    /// <summary>
    /// Client of the identity provider and of the remote signing service
    /// </summary>
    public class RemoteSignerClient
    {
        public const string REGISTRY_KEY = "SOFTWARE\\Centrul de Calcul\\CertDigitalPlatform RemoteSigner";  //!< HKCU key of the settings

        /// <summary>
        /// Each property reads the registry anew, so a changed value applies on the next call. A
        /// missing value gives the default shown. Base URL and root path are joined as base + root
        /// + path, e.g. "/ksplib/version" in CheckForUpdates.
        /// </summary>
        public static string LANGUAGE { get { return RegistryHelper.HKCU_GetKeyValue(REGISTRY_KEY, "LANGUAGE", ""); } }
        public static string CLOUD_USERNAME { get { return RegistryHelper.HKCU_GetKeyValue(REGISTRY_KEY, "CLOUD_USERNAME", ""); } }
        public static string CLOUD_PASSWORD { get { return RegistryHelper.HKCU_GetKeyValue(REGISTRY_KEY, "CLOUD_PASSWORD", ""); } }
        public static string SERVICE_BASE_URL { get { return RegistryHelper.HKCU_GetKeyValue(REGISTRY_KEY, "SERVICE_BASE_URL", "http://127.0.0.1:18080"); } }
        public static string SERVICE_ROOT_PATH { get { return RegistryHelper.HKCU_GetKeyValue(REGISTRY_KEY, "SERVICE_ROOT_PATH", "/api"); } }
        public static string REALM { get { return RegistryHelper.HKCU_GetKeyValue(REGISTRY_KEY, "REALM", "remotesigner"); } }
        public static string CLIENT_ID { get { return RegistryHelper.HKCU_GetKeyValue(REGISTRY_KEY, "CLIENT_ID", "remotesigner-ksp"); } }

        private IKspLogger logger;

        public string App { get; private set; }
        public string UserId { get; private set; }
        public bool IsLoggedIn { get; private set; }
        public KeycloakAccessToken AccessToken { get; private set; }
        public RemoteSignerSessionInfo SessionInfo { get; private set; }
        public CertificateInfo Certificate { get; private set; }

        public RemoteSignerClient(IKspLogger logger)
        {
            // Without a logger, one with no callback is made, so messages still reach the log
            // file.
            this.logger = logger ?? new KspLogger(null);
        }

        /// <summary>
        /// Logs in with email and password; throws the reason on failure
        /// </summary>
        public void Login(string email, string password, string app)
        {
            App = app;
            // IsLoggedIn is cleared first so that a failed login leaves the client logged out;
            // AccessToken keeps its earlier value.
            IsLoggedIn = false;
            try {
                OnAccessToken(KeycloakAccessToken.GetInstance(SERVICE_BASE_URL, CLIENT_ID, REALM, email, password, logger));
            } catch (Exception ex) {
                logger.debug("RemoteSignerClient.Login:ERROR:" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Logs in with the password saved by the configuration program
        /// </summary>
        public void Login(string email, string app)
        {
            // The other overload has already logged any failure, so it is swallowed here and
            // callers must check IsLoggedIn.
            try {
                Login(email, CLOUD_PASSWORD, app);
            } catch (Exception) {
            }
        }

        public void RefreshSession(string refresh_token, string app)
        {
            App = app;
            IsLoggedIn = false;
            try {
                OnAccessToken(KeycloakAccessToken.Refresh(SERVICE_BASE_URL, CLIENT_ID, REALM, refresh_token, logger));
            } catch (Exception ex) {
                // Unlike Login, a failed refresh is only logged. IsLoggedIn stays false, so the
                // next service call logs in again with the saved username and password.
                logger.debug("RemoteSignerClient.RefreshSession:ERROR:" + ex.Message);
            }
        }

        private void OnAccessToken(KeycloakAccessToken token)
        {
            AccessToken = token;
            // UserId is the value of the token's first email claim, or null when it has none.
            UserId = token.ParsedToken.Claims.Where(c => c.Type == "email").Select(c => c.Value).FirstOrDefault();
            IsLoggedIn = true;
            logger.debug("RemoteSignerClient logged in as " + UserId);
        }

        public void Logout()
        {
            AccessToken.Logout();
            IsLoggedIn = false;
        }

        /// <summary>
        /// Renews an expired access token; logs in with the saved login when there is none
        /// </summary>
        private void EnsureAccessToken()
        {
            // When logged out, a password login with the saved credentials runs, and its exception
            // stops the calling method. When logged in, the token is renewed only once ValidTo
            // (UTC) has passed, so a token with one second left is used as it is.
            if (!IsLoggedIn) {
                Login(CLOUD_USERNAME, CLOUD_PASSWORD, App);
            } else if (AccessToken.ParsedToken.ValidTo <= DateTime.UtcNow) {
                AccessToken.Refresh(logger);
            }
        }

        public void ReadSessionInfo(bool details = false)
        {
            EnsureAccessToken();
            // There is no catch here, so failures from EnsureAccessToken or Download reach the
            // caller, unlike in ReadCertificateInfo.
            SessionInfo = RemoteSignerSessionInfo.Download(AccessToken, SERVICE_BASE_URL, SERVICE_ROOT_PATH, details);
        }

        public void ReadCertificateInfo(string guid)
        {
            // Cleared first, so after any failure Certificate is null rather than an earlier
            // certificate.
            Certificate = null;
            try {
                EnsureAccessToken();
                Certificate = CertificateInfo.Download(AccessToken, SERVICE_BASE_URL, SERVICE_ROOT_PATH, guid, logger);
            } catch (Exception ex) {
                logger.debug("RemoteSignerClient.ReadCertificateInfo:ERROR:" + ex.Message);
            }
        }

        public void ReadInstalledCertificate(string guid)
        {
            Certificate = CertificateInfo.ReadInstalled(guid, logger);
        }

        /// <summary>
        /// Signs a base64 SHA-256 hash on the server after the user confirms it with the one-time code
        /// </summary>
        /// <returns>Base64 signature, or null</returns>
        public string SignHash(string hash, string guid)
        {
            try {
                EnsureAccessToken();
                TokenInfo tokenInfo = CloudSignRequest.Send(App, hash, guid, AccessToken, SERVICE_BASE_URL, SERVICE_ROOT_PATH, logger);
                // A rejection reported by the service becomes an exception, which the catch below
                // logs and turns into a null result.
                if (tokenInfo.error) {
                    throw new Exception(tokenInfo.error_description);
                }
                OtpDevice device = OtpDevice.Get(AccessToken, SERVICE_BASE_URL, SERVICE_ROOT_PATH);
                using (FormOtpCode form = new FormOtpCode(device)) {
                    // Any dialog result but OK ends without sending the code.
                    if (form.ShowDialog() != DialogResult.OK) {
                        logger.debug("RemoteSignerClient.SignHash cancelled");
                        return null;
                    }
                    SignatureActivationData data = OtpDevice.ConfirmOtpCode(form.OtpCode, AccessToken, SERVICE_BASE_URL, SERVICE_ROOT_PATH, logger);
                    return data.signatures[0];
                }
            } catch (Exception ex) {
                logger.debug("RemoteSignerClient.SignHash:ERROR:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Tells the user when the service offers a newer library version
        /// </summary>
        public void CheckForUpdates()
        {
            HttpClient client = new HttpClient();
            string jsonString = client.Get(SERVICE_BASE_URL + SERVICE_ROOT_PATH + "/ksplib/version");
            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }
            KSPLibVersionInfo info = JsonConvert.DeserializeObject<KSPLibVersionInfo>(jsonString);
            Version current = typeof(RemoteSignerClient).Assembly.GetName().Version;
            // Version compares part by part, so 1.10.0 is newer than 1.9.0. A malformed version
            // string from the service throws.
            if (new Version(info.version) > current) {
                MessageBox.Show("A new version " + info.version + " is available (installed: " + current + ").", "RemoteSigner", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
