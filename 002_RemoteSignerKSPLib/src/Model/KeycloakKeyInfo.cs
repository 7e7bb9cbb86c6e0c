/*
 * One JSON Web Key; KeycloakAccessToken takes the first key whose use is sig and reads its first
 * x5c certificate.
 */
using Newtonsoft.Json;

namespace RemoteSignerKSPLib.Model
{
    public class KeycloakKeyInfo
    {
        public string kid { get; set; }
        public string kty { get; set; }
        public string alg { get; set; }
        public string use { get; set; }
        public string n { get; set; }
        public string e { get; set; }
        public string[] x5c { get; set; }
        public string x5t { get; set; }
        /// <summary>
        /// Maps the x5t#S256 key, which is not a legal C# name.
        /// </summary>
        [JsonProperty("x5t#S256")]
        public string x5tS256 { get; set; }
    }
}
