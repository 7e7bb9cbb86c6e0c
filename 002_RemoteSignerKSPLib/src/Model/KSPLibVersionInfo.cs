/*
 * Carries a single version string, its lowercase name matching a JSON key.
 */
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel;
using System.IdentityModel.Tokens.Jwt;

namespace RemoteSignerKSPLib.Model
{
    public class KSPLibVersionInfo
    {
        public string version { get; set; }
    }
}
