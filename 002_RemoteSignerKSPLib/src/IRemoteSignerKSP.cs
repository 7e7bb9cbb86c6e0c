/*
 * Declares the signer contract with a fixed GUID for COM: init with a native log function pointer,
 * login or restore a session, open a key container, and sign a hash.
 */
using RemoteSignerKSPLib;
using System.Runtime.InteropServices;
using System;

namespace RemoteSignerKSPLib
{
    [Guid("A1D2C9C9-5AE0-4DF0-B874-C82225BEFA85")]
    public interface IRemoteSignerKSP
    {
        void init(IntPtr log_function_pointer);

        string login(string email, string app);

        String openKey(string container);

        string restore_session(string refresh_token, string app);

        string signHash(string hash);
    }
}
