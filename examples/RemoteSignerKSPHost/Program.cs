// Example host: plays the part of the native key storage provider, which creates RemoteSignerKSP
// through COM, hands it a log callback and calls it to open a key container and sign a hash.
using RemoteSignerKSPLib;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

class Program
{
    static readonly RemoteSignerKSP.LogTextDelegate log = message => Console.WriteLine("[log] " + message.TrimEnd());

    static int Main(string[] args)
    {
        if (args.Length < 1) {
            Console.WriteLine("usage: RemoteSignerKSPHost.exe CDP_<certificate guid with _> [text to sign]");
            return 2;
        }
        int result = 1;
        try {
            result = Run(args[0], args.Length > 1 ? args[1] : "Hello from the example host");
        } catch (Exception ex) {
            // the native host gets the failure as an error code from COM
            Console.WriteLine("failed: " + ex.Message);
        }
        // the host releases the instance while its log callback is still there: the finalizer logs through it
        GC.Collect();
        GC.WaitForPendingFinalizers();
        return result;
    }

    // a frame of its own, so that nothing in Main still holds the instance when it is collected
    [MethodImpl(MethodImplOptions.NoInlining)]
    static int Run(string container, string text)
    {
        string app = "RemoteSignerKSPHost example";

        IRemoteSignerKSP ksp = new RemoteSignerKSP();
        ksp.init(Marshal.GetFunctionPointerForDelegate(log));

        string email = ksp.openKey(container);
        Console.WriteLine("openKey: " + email);

        string refreshToken = ksp.login(email, app);
        Console.WriteLine("login: " + (refreshToken ?? "null"));
        if (refreshToken == null) {
            return 1;
        }

        // SHA-256 DigestInfo: the ASN.1 header followed by the hash
        byte[] header = { 0x30, 0x31, 0x30, 0x0d, 0x06, 0x09, 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x02, 0x01, 0x05, 0x00, 0x04, 0x20 };
        byte[] digestInfo = header.Concat(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(text))).ToArray();
        string signature = ksp.signHash(Convert.ToBase64String(digestInfo));
        Console.WriteLine("signHash: " + (signature ?? "null"));

        string renewed = ksp.restore_session(refreshToken, app);
        Console.WriteLine("restore_session: " + (renewed ?? "null"));
        return signature != null && renewed != null ? 0 : 1;
    }
}
