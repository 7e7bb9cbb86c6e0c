/*
 * Writes each message to the host's callback, when one was given, and appends it with a local
 * timestamp to one log file under the user's local application data. The file lock is static, so
 * all logger instances in the process append one line at a time. After close, messages are dropped
 * entirely, the file included.
 */
using System;
using System.IO;

namespace RemoteSignerKSPLib
{
    /// <summary>
    /// Logs to the host's callback (when given) and to a local log file
    /// </summary>
    public class KspLogger : IKspLogger
    {
        private static readonly object fileLock = new object();
        public static string LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RemoteSignerKSP.log");

        private RemoteSignerKSP.LogTextDelegate callback;
        private bool closed = false;

        public KspLogger(RemoteSignerKSP.LogTextDelegate callback)
        {
            this.callback = callback;
        }

        public void debug(string message)
        {
            if (closed) {
                return;
            }
            if (callback != null) {
                callback(message);
            }
            lock (fileLock) {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
            }
        }

        public void close()
        {
            closed = true;
            callback = null;
        }
    }
}
