/*
 * Holds one signature activation: an id, a UTC timestamp in milliseconds, a signature count, and
 * string arrays of the data to sign, document hashes, files and signatures.
 */
using System;

namespace RemoteSignerKSPLib.Model
{
    public class SignatureActivationData
    {
        public String guid { get; set; }
        public long utcTsInMiliseconds { get; set; }
        public long signatureCount { get; set; }
        public string[] dataToBeSigned { get; set; }
        public string[] originalDocumentHashes { get; set; }
        public string[] originalDocumentFiles { get; set; }
        public string[] signatures { get; set; }
    }
}
