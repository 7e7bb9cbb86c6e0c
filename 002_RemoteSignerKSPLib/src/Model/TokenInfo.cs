/*
 * Carries a token's registration, certificate, CSR and authorization state plus error details, and
 * flattens them into one digest string.
 */
using System;

namespace RemoteSignerKSPLib.Model
{
    public class TokenInfo
    {
        public bool token_registered { get; set; }
        public bool certificate_installed { get; set; }
        public bool csr_installed { get; set; }
        public bool authorization_pending { get; set; }
        public String authorization_id { get; set; }
        public long authorization_expiration { get; set; }
        public bool error { get; set; }
        public String error_description { get; set; }

        /// <summary>
        /// A true flag adds "true" with no separator and a false one adds "false|", while null
        /// strings add nothing; so all flags false, a null id, an expiration of 0 and no error give
        /// "false|false|false|false|0|false|".
        /// </summary>
        internal string GenerateDigestMessage()
        {
            return (token_registered?"true":"false|") +
            (certificate_installed ? "true" : "false|") +
            (csr_installed ? "true" : "false|") +
            (authorization_pending ? "true" : "false|") +
            (authorization_id == null ? "" : authorization_id + "|") +
            authorization_expiration.ToString() + "|" +
            (error ? "true" : "false|") +
            (error_description == null ? "" : error_description);
        }
    }
}
