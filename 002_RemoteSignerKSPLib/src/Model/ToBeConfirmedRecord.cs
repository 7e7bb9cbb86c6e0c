/*
 * Holds one item awaiting confirmation; the constructor sets only its name, so the path, document,
 * digest, signing parameters and output file stay null until assigned.
 */
using System;

namespace RemoteSignerKSPLib.Model
{
    public class ToBeConfirmedRecord
    {
        public string name { get; set; }
        public string userpath { get; set; }
        public string document_url { get; set; }
        public string document_hash { get; set; }
        public string digest_to_sign { get; set; }
        public string sign_parameters { get; set; }
        public string out_file { get; set; }

        public ToBeConfirmedRecord(String _name)
        {
            name = _name;
        }
    }
}
