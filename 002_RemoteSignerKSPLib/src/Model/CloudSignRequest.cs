/*
 * Builds the JSON body for the service's token/sign route and posts it with the caller's bearer
 * token, returning the service reply as a TokenInfo. Send wraps the single hash as one UserFile
 * entry and sets only the hash flag, leaving pdf, xml, p7 and p7s false.
 */
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel;
using System.IdentityModel.Tokens.Jwt;

namespace RemoteSignerKSPLib.Model
{
    public class CloudSignRequest
    {
        public UserFile[] files { get; set; }
        public bool pdf { get; set; }
        public bool xml { get; set; }
        public bool p7 { get; set; }
        public bool p7s { get; set; }
        public bool hash { get; set; }

        /// <summary>
        /// JsonIgnore keeps this property out of its own output, so the body holds only files and
        /// the five flags.
        /// </summary>
        [JsonIgnore]
        public string JSON
        {
            get
            {
                return JsonConvert.SerializeObject(this);
            }
        }

        /// <summary>
        /// Sends a signature data to be signed to the server via http for server side sign confirmation
        /// </summary>
        public static TokenInfo Send(string app, string hash, string reqcode, KeycloakAccessToken accessToken, string serviceBaseUrl, string serviceRootPath, IKspLogger logger)
        {
            logger.debug("CloudSignRequest.Send (" + reqcode + " : " + hash + ").. ");

            // Only the hash travels: the application name fills name, filesize is 0 and there is
            // no local path.
            UserFile file = new UserFile()
            {
                name = app,
                created = DateTime.Now,
                filesize = 0,
                hash = hash,
                localpath = null                

            };
            UserFile[] files = { file };
            CloudSignRequest request = new CloudSignRequest();
            request.files = files;
            request.hash = true;
            request.p7 = false;
            request.p7s = false;
            request.pdf = false;
            request.xml = false;

            HttpClient client = new HttpClient();
            client.SetBearerAuthorization(accessToken.access_token);
            // The request code is URL-encoded before going into the query string.
            string url = serviceBaseUrl + serviceRootPath + "/token/sign?reqcode=" + System.Net.WebUtility.UrlEncode(reqcode);
            string content = request.JSON;
            logger.debug("CloudSignRequest.Send to url " + url);
            string jsonString = client.Post(url, content, true);
            logger.debug("CloudSignRequest.Send response  " + jsonString);
            // A null body is treated as failure and rethrown with the client's error description.
            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }

            TokenInfo tokeninfo = JsonConvert.DeserializeObject<TokenInfo>(jsonString);  //dezerializare
            return tokeninfo;
        }
    }
}
