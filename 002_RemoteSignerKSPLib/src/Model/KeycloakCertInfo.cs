/*
 * Holds the keys array of a Keycloak realm's certs response.
 */
using Newtonsoft.Json;

namespace RemoteSignerKSPLib.Model
{
    public class KeycloakCertInfo
    {
        public KeycloakKeyInfo[] keys { get; set; }
        public KeycloakCertInfo()
        {
        }


    }
}
