/*
 * Describes a user's file: its name, hash, creation time, size and local path.
 */
using System;

namespace RemoteSignerKSPLib.Model
{
    public class UserFile
    {
        public string name { get; set; }
        public string hash { get; set; }
        public DateTime created { get; set; }
        public Int64 filesize { get; set; }
        public string localpath { get; set; }
    }
}
