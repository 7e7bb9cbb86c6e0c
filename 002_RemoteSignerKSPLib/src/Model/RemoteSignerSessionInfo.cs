/*
 * Session state for the logged-in user as the service reports it: user ids, device and its status,
 * certificate list, error text and files.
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
    public class RemoteSignerSessionInfo
    {
        public string sessionid { get; set; }
        public string user { get; set; }
        public string userid { get; set; }
        public string device { get; set; }
        public bool deviceok { get; set; }
        public string[] certificates { get; set; }
        public string error { get; set; }
        public UserFile[] files { get; set; }

        /// <summary>
        /// details picks the route: true reads session/details, false reads session/current; both
        /// send the bearer token, and a null body throws with HttpErrorDescription.
        /// </summary>
        public static RemoteSignerSessionInfo Download(KeycloakAccessToken accessToken, string serviceBaseUrl, string serviceRootPath, bool details)
        {
            HttpClient client = new HttpClient();
            client.SetBearerAuthorization(accessToken.access_token);
            string url = serviceBaseUrl + serviceRootPath + "/session/" + (details ? "details" : "current");
            string jsonString = client.Get(url);
            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }

            RemoteSignerSessionInfo info = JsonConvert.DeserializeObject<RemoteSignerSessionInfo>(jsonString);  //dezerializare
            return info;
        }
    }
}
