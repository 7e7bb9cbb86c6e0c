using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel;
using System.IdentityModel.Tokens.Jwt;

namespace RemoteSignerKSPLib.Model
{
    public class KeycloakAccessToken
    {
        private string _serviceBaseUrl = null;
        private string _clientId = null;
        private string _realm = null;

        public string access_token { get; set; }
        public long expires_in { get; set; }
        public long refresh_expires_in { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
        public long not_before_policy { get; set; }
        public string session_state { get; set; }
        public string scope { get; set; }

        public JwtSecurityToken ParsedToken { get; private set; }
        public KeycloakCertInfo KeycloakCertificates { get; private set; }

        public KeycloakAccessToken()
        {
        }

        /// <summary>
        /// Log on to a given Service Provider (as configured in KeuClaok Identity Manager)
        /// </summary>
        /// <param name="serviceBaseUrl">Base URL of the service provider without the REST layer definition part</param>
        /// <param name="clientId">Keycloak client identifier used by this application</param>
        /// <param name="realm">Realm we want to login</param>
        /// <param name="username">User email address to be used as logon crdentials</param>
        /// <param name="password">Password to be used as logon crdentials</param>
        /// <param name="logger">Logger instance</param>
        public static KeycloakAccessToken GetInstance(string serviceBaseUrl, string clientId, string realm, string username, string password, IKspLogger logger)
        {
            logger.debug("KeycloakAccessToken.GetInstance for " + username);
            //1- download current certificate(s)
            KeycloakCertInfo certInfo = DownloadInfo(serviceBaseUrl, realm);
            if (certInfo == null) {
                throw new Exception("Could not obtain IdentityManagement RealM Info");
            }

            logger.debug("KeycloakAccessToken.GetInstance logging in.. ");
            //2- get jwt token
            KeycloakAccessToken jwtToken = Login(serviceBaseUrl, clientId, realm, username, password, logger);
            if (jwtToken == null) {
                throw new Exception("Login failed");
            }
            //3-parsre certificate content
            if (!ParseAndValidateJwt(serviceBaseUrl, realm, certInfo, jwtToken, logger)) {
                throw new Exception("Token validation failed for login");
            }

            //4- create and assign needed instance info
            jwtToken.KeycloakCertificates = certInfo;
            jwtToken._serviceBaseUrl = serviceBaseUrl;
            jwtToken._clientId = clientId;
            jwtToken._realm = realm;
            logger.debug("KeycloakAccessToken.GetInstance instance created ");
            return jwtToken;

        }

        /// <summary>
        /// Download keycloak certificate set info
        /// </summary>
        /// <param name="serviceBaseUrl">Base URL of the service provider without the REST layer definition part</param>
        /// <param name="realm">Realm we want to login</param>
        private static KeycloakCertInfo DownloadInfo(string serviceBaseUrl, string realm)
        {
            HttpClient client = new HttpClient();
            string url = serviceBaseUrl + "/auth/realms/" + realm + "/protocol/openid-connect/certs";
            string jsonString = client.Get(url);
            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }

            KeycloakCertInfo certInfo = JsonConvert.DeserializeObject<KeycloakCertInfo>(jsonString);  //dezerializare
            return certInfo;
        }

        /// <summary>
        ///     Request a login from Keycloak
        /// </summary>
        /// <param name="serviceBaseUrl">Base URL of the service provider without the REST layer definition part</param>
        /// <param name="clientId">Keycloak client identifier used by this application</param>
        /// <param name="realm">Realm we want to login</param>
        /// <param name="username">User email address to be used as logon crdentials</param>
        /// <param name="password">Password to be used as logon crdentials</param>
        /// <param name="logger">Logger instance</param>
        private static KeycloakAccessToken Login(string serviceBaseUrl, string clientId, string realm, string username, string password, IKspLogger logger)
        {
            logger.debug("KeycloakAccessToken.Login start ");
            HttpClient client = new HttpClient();
            string url = serviceBaseUrl + "/auth/realms/" + realm + "/protocol/openid-connect/token";
            string content = "client_id=" + System.Net.WebUtility.UrlEncode(clientId) +
                             "&username=" + System.Net.WebUtility.UrlEncode(username) +
                             "&password=" + System.Net.WebUtility.UrlEncode(password) +
                             "&grant_type=password";
            logger.debug("KeycloakAccessToken.Login to " + url);

            string jsonString = client.Post(url, content, false);
            logger.debug("KeycloakAccessToken.Login response received ");
            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }
            KeycloakAccessToken jwtToken = JsonConvert.DeserializeObject<KeycloakAccessToken>(jsonString);  //dezerializare
            logger.debug("KeycloakAccessToken.Login acces token extracted ");
            return jwtToken;
        }


        internal static KeycloakAccessToken Refresh(string serviceBaseUrl, string clientId, string realm, string refresh_token, IKspLogger logger)
        {
            logger.debug("KeycloakAccessToken.Refresh start ");
            //1- download current certificate(s)
            KeycloakCertInfo certInfo = DownloadInfo(serviceBaseUrl, realm);
            if (certInfo == null) {
                throw new Exception("Could not obtain IdentityManagement RealM Info");
            }

            KeycloakAccessToken jwtToken = null;
            HttpClient client = new HttpClient();
            string url = serviceBaseUrl + "/auth/realms/" + realm + "/protocol/openid-connect/token";
            string content = "client_id=" + System.Net.WebUtility.UrlEncode(clientId) +
                             "&grant_type=refresh_token" +
                             "&refresh_token=" + System.Net.WebUtility.UrlEncode(refresh_token);
            logger.debug("KeycloakAccessToken.Refresh to " + url);

            string jsonString = client.Post(url, content, false);
            logger.debug("KeycloakAccessToken.Refresh response received ");
            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }
            jwtToken = JsonConvert.DeserializeObject<KeycloakAccessToken>(jsonString);  //dezerializare

            if (jwtToken == null) {
                throw new Exception("Refresh failed");
            }
            //3-parsre certificate content
            if (!ParseAndValidateJwt(serviceBaseUrl, realm, certInfo, jwtToken, logger)) {
                throw new Exception("Token validation failed for refresh");
            }

            //4- create and assign needed instance info
            jwtToken.KeycloakCertificates = certInfo;
            jwtToken._serviceBaseUrl = serviceBaseUrl;
            jwtToken._clientId = clientId;
            jwtToken._realm = realm;
            logger.debug("KeycloakAccessToken.Refresh acces token extracted ");
            return jwtToken;
        }


        internal void Refresh(IKspLogger logger)
        {
            logger.debug("KeycloakAccessToken.Refresh() start ");
            //1- download current certificate(s)
            KeycloakAccessToken jwtToken = Refresh(_serviceBaseUrl, _clientId, _realm, this.refresh_token, logger);
            this.access_token = jwtToken.access_token;
            this.expires_in = jwtToken.expires_in;
            this.refresh_expires_in = jwtToken.refresh_expires_in;
            this.refresh_token = jwtToken.refresh_token;
            this.token_type = jwtToken.token_type;
            this.not_before_policy = jwtToken.not_before_policy;
            this.session_state = jwtToken.session_state;
            this.scope = jwtToken.scope;
            this.ParsedToken = jwtToken.ParsedToken;
            logger.debug("KeycloakAccessToken.Refresh() acces token extracted ");
        }


        /// <summary>
        /// Logout from KeycloakService provider
        /// </summary>
        public void Logout()
        {
            HttpClient client = new HttpClient();
            client.SetBearerAuthorization(access_token);
            string url = _serviceBaseUrl + "/auth/realms/" + _realm + "/protocol/openid-connect/logout";
            string content = "client_id=" + System.Net.WebUtility.UrlEncode(_clientId) +
                             "&refresh_token=" + System.Net.WebUtility.UrlEncode(refresh_token);

            string jsonString = client.Post(url, content, false);
            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }
        }


        /// <summary>
        /// Optional, still not full clear how to ...Parse received Jwt information
        /// </summary>
        /// <param name="serviceBaseUrl">Base URL of the service provider without the REST layer definition part</param>
        /// <param name="realm">Realm we want to login</param>
        /// <param name="certInfo">KeycloakCert info got from url : {serviceBaseUrl}/auth/realms/{realm}/protocol/openid-connect/certs</param>
        private static bool ParseAndValidateJwt(string serviceBaseUrl, string realm, KeycloakCertInfo certInfo, KeycloakAccessToken jwtToken, IKspLogger logger)
        {
            logger.debug("KeycloakAccessToken.ParseAndValidateJwt start ");
            X509SecurityKey key = new X509SecurityKey(new X509Certificate2(Convert.FromBase64String(certInfo.keys.First(k => k.use == "sig").x5c[0])));
            JwtSecurityTokenHandler tokenHandler = new JwtSecurityTokenHandler();
            JwtSecurityToken jwt = tokenHandler.ReadToken(jwtToken.access_token) as JwtSecurityToken;
            TokenValidationParameters validationParameters = new TokenValidationParameters
            {
                IssuerSigningKey = key,
                ValidIssuer = serviceBaseUrl + "/auth/realms/" + realm,
                ValidateLifetime = true,
                ValidateIssuer = true,
                ValidateAudience = false,
                ValidateIssuerSigningKey = true
            };
            SecurityToken securityToken;

            try {
                // Validate token.
                logger.debug("KeycloakAccessToken.ParseAndValidateJwt validating... ");
               
                tokenHandler.ValidateToken(jwtToken.access_token, validationParameters, out securityToken);
                jwtToken.ParsedToken = jwt;
                logger.debug("KeycloakAccessToken.ParseAndValidateJwt parsed, subject : " + jwt.Subject);
                return true;
            } catch (Exception ex) {
                Console.WriteLine("{0}\n {1}", ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}
