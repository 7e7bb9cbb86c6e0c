/*
 * Holds one certificate request and its certificate as the remote signing service reports it,
 * either downloaded as JSON from the session getrequest route or rebuilt from a certificate
 * already installed for the logged-in user. Download sends the bearer access token and lets
 * Newtonsoft.Json fill the public fields and properties by name, so their lowercase names must
 * match the JSON keys. GetContainerName turns guid into the key container name, and ReadInstalled
 * fills only what an X509Certificate2 can supply, leaving the workflow and owner name fields null.
 */
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel;
using System.IdentityModel.Tokens.Jwt;
using System.ComponentModel;

namespace RemoteSignerKSPLib.Model
{
    public class CertificateInfo
    {
        /// <summary>
        /// These plain fields carry no display attributes, but Newtonsoft.Json still fills them
        /// from matching JSON keys; ReadInstalled sets certinstalled to true and error to null.
        /// </summary>
        public string otacsr;
        public bool keygenerated;
        public bool certinstalled;
        public string error;

        /// <summary>
        /// The request code; GetContainerName derives the container name from it, and ReadInstalled
        /// stores the request code it was given here.
        /// </summary>
        [DisplayName("ID")]
        [Description("Certificate and Request unique ID")]
        public string guid { get; set; }
        [DisplayName("Request status")]
        [Description("Request status as in Authority Approval Workflow")]
        public string requeststatus { get; set; }
        [DisplayName("Processing status")]
        [Description("Request processing status as in Authority Approval Workflow")]
        public string processingstatus { get; set; }
        [DisplayName("Firstname")]
        [Description("Certificate owner firstname")]
        public string owner_firstname { get; set; }
        [DisplayName("Lastname")]
        [Description("Certificate owner lastname")]
        public string owner_lastname { get; set; }
        [DisplayName("Email")]
        [Description("Certificate owner email")]
        public string owner_email { get; set; }
        [DisplayName("Phone")]
        [Description("Certificate owner phone number")]
        public string owner_phone { get; set; }
        /// <summary>
        /// ReadInstalled always sets this to 1, since an installed certificate implies its request
        /// was made.
        /// </summary>
        [DisplayName("Certificate request")]
        [Description("1 if Certificate sign request (CSR) is generated, 0 otherwise")]
        public int csr { get; set; }
        [DisplayName("Pem CSR")]
        [Description("Certificate sign request in PEM format (base64 encoded)")]
        public string pemCSR { get; set; }
        /// <summary>
        /// ReadInstalled stores the base64 of the certificate's raw DER bytes here, with no PEM
        /// header or footer lines.
        /// </summary>
        [DisplayName("Pem CRT")]
        [Description("Certificate in PEM format (base64 encoded)")]
        public string pemCRT { get; set; }
        [DisplayName("Serial")]
        [Description("Certificate serial")]
        public string certserial { get; set; }
        [DisplayName("Subject")]
        [Description("Certificate subject DN")]
        public string certdn { get; set; }
        /// <summary>
        /// If the JSON lacks this key the value stays at DateTime's default, 0001-01-01.
        /// </summary>
        [DisplayName("Valid from")]
        [Description("Certificate validity start date")]
        public DateTime certnotbefore { get; set; }
        [DisplayName("Valid until")]
        [Description("Certificate expiration date")]
        public DateTime certnotafter { get; set; }
        [DisplayName("Status")]
        [Description("Certificate current status")]
        public string certstatus { get; set; }
        /// <summary>
        ///     Download certificate information from RMI service instance
        ///     route url : '/session/getrequest?reqcode=':
        /// </summary>
        /// <param name="accessToken">Keycloak certificate token</param>
        /// <param name="serviceBaseUrl">Base URL of the service provider without the REST layer definition part</param>
        /// <param name="serviceRootPath">Root path of the rest layer on this service provider</param>
        /// <param name="reqCode">Request code (=container guid)</param>
        /// <param name="logger">Logger instance</param>
        public static CertificateInfo Download(KeycloakAccessToken accessToken, string serviceBaseUrl, string serviceRootPath, string reqCode, IKspLogger logger)
        {
            logger.debug("CertificateInfo.Download (" + reqCode + ").. ");
            // A new client is made per call, and the bearer header must be set before Get so the
            // request is authenticated.
            HttpClient client = new HttpClient();
            client.SetBearerAuthorization(accessToken.access_token);

            string url = serviceBaseUrl + serviceRootPath + "/session/getrequest?reqcode=" + reqCode;
            logger.debug("CertificateInfo.Download from url " + url);
            string jsonString = client.Get(url);
            logger.debug("CertificateInfo.Download response  " + jsonString);
            // A null body is treated as a failed request, and the client's HttpErrorDescription
            // becomes the exception message.
            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }

            // A body of the literal JSON null makes this return null rather than throw.
            CertificateInfo certInfo = JsonConvert.DeserializeObject<CertificateInfo>(jsonString);  //dezerializare
            return certInfo;
        }

        /// <summary>
        /// Returns container name based on a certificate information
        /// </summary>
        /// <returns>Container name</returns>
        public string GetContainerName()
        {
            // Example: guid "ab12-cd34" gives "CDP_ab12_cd34"; RemoteSignerKSP.openKey reverses
            // this by dropping the CDP_ prefix and turning underscores back into hyphens. A null
            // guid throws here.
            return "CDP_" + guid.Replace("-", "_");
        }

        /// <summary>
        /// Reads the certificate info from installed certificate
        /// </summary>
        /// <param name="requestCode">Request code</param>
        /// <param name="logger">Logger instance</param>
        /// <returns>Certificate information found installed on logged in user profile</returns>
        public static CertificateInfo ReadInstalled(string requestCode, IKspLogger logger)
        {
            // No installed certificate for this request code means no result, so callers get null
            // instead of an exception.
            X509Certificate2 cert = RemoteSignerKSPLib.CertificateInstaller.ReadInstalledCertificate(requestCode);
            if (cert == null) {
                return null;
            }
            // Only subject, validity dates, serial, raw bytes and the subject's email name come
            // from the certificate; the phone, names, CSR and status fields have no source here
            // and stay null.
            CertificateInfo ci = new CertificateInfo()
            {
                certdn = cert.Subject,
                certinstalled = true,
                certnotafter = cert.NotAfter,
                certnotbefore = cert.NotBefore,
                certserial = cert.SerialNumber,
                certstatus = null,
                csr = 1,
                error = null,
                guid = requestCode,
                owner_email = cert.GetNameInfo(X509NameType.EmailName, false),
                owner_firstname = null,
                owner_lastname = null,
                owner_phone = null,
                pemCRT = Convert.ToBase64String(cert.RawData),
                pemCSR = null,
                processingstatus = null,
                requeststatus = null,

            };
            return ci;
        }
    }
}
