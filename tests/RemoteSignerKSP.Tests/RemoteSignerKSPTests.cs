/*
 * Calls RemoteSignerKSP the way its host does: init with a native function pointer for a logging
 * callback, then openKey, login, restore_session and signHash. Each test checks the results and
 * the messages collected in hostLog. xUnit builds a fresh instance for every test, and the
 * constructor saves the shared login, because login takes the password from the registry rather
 * than from the caller. Signing opens FormOtpCode modally, and WithDialogs answers it with the
 * last code in the outbox.
 */
using RemoteSignerKSPLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace RemoteSignerKSP.Tests
{
    /// <summary>
    /// The library's jobs K1-K5, through RemoteSignerKSP as its host calls it
    /// </summary>
    [Collection("ui")]
    public class RemoteSignerKSPTests
    {
        private static readonly List<Delegate> hostCallbacks = new List<Delegate>();  //a host keeps its callback while any instance may call it: released instances log from the finalizer thread
        private readonly List<string> hostLog = new List<string>();
        /// <summary>
        /// Held in a field so the delegate behind the native pointer stays reachable as long as
        /// this test object lives.
        /// </summary>
        private readonly RemoteSignerKSPLib.RemoteSignerKSP.LogTextDelegate callback;
        private readonly RemoteSignerKSPLib.RemoteSignerKSP ksp = new RemoteSignerKSPLib.RemoteSignerKSP();

        public RemoteSignerKSPTests()
        {
            callback = message => hostLog.Add(message);
            hostCallbacks.Add(callback);
            ksp.init(Marshal.GetFunctionPointerForDelegate(callback));
            TestEnvironment.SaveLogin(TestEnvironment.Email, TestEnvironment.Password);
        }

        private static string Container(string guid)
        {
            // Builds the container name from the GUID with dashes turned into underscores, for
            // example "ab-cd" becomes "CDP_ab_cd".
            return "CDP_" + guid.Replace("-", "_");
        }

        [Fact]
        public void InitLogsToTheHostAndToTheLocalFile()
        {
            Assert.Contains("## RemoteSignerKSP Instance INIT ##", hostLog);
            Assert.Contains(hostLog, m => m.Contains("RemoteSignerClient Instance CREATED"));
            using (StreamReader logFile = new StreamReader(new FileStream(KspLogger.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))  //a released instance may be logging meanwhile
            {
                Assert.Contains("RemoteSignerClient Instance CREATED", logFile.ReadToEnd());
            }

            // once the host lets go of an instance that has shown the working window, it logs its end through the callback
            LogInWithAnotherInstance();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Contains("!! RemoteSignerKSP Instance Destroy !!", hostLog);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogInWithAnotherInstance()
        {
            RemoteSignerKSPLib.RemoteSignerKSP other = new RemoteSignerKSPLib.RemoteSignerKSP();
            other.init(Marshal.GetFunctionPointerForDelegate(callback));
            Assert.NotNull(other.login(TestEnvironment.Email, "test"));
        }

        [Fact]
        public void OpenKeyReadsTheCertificateFromTheServerThenFromTheStore()
        {
            // Clearing the CERT_ value forces openKey to download the certificate.
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CERT_" + TestEnvironment.Guid, null);
            Assert.Equal(TestEnvironment.Email, ksp.openKey(Container(TestEnvironment.Guid)));
            Assert.Contains(hostLog, m => m.Contains("CertificateInfo.Download"));

            // After registration the second openKey reads the certificate from the store, so no
            // download is logged and certinstalled is set.
            CertificateInstaller.RegisterCertificate(ksp.client.Certificate.pemCRT, TestEnvironment.Guid);
            hostLog.Clear();
            Assert.Equal(TestEnvironment.Email, ksp.openKey(Container(TestEnvironment.Guid)));
            Assert.DoesNotContain(hostLog, m => m.Contains("CertificateInfo.Download"));
            Assert.True(ksp.client.Certificate.certinstalled);
        }

        [Fact]
        public void OpenKeyOfAnUnknownContainerFails()
        {
            // A random GUID is unknown to the server, so openKey throws and the host log records a
            // 404.
            Assert.ThrowsAny<Exception>(() => ksp.openKey(Container(Guid.NewGuid().ToString())));
            Assert.Contains(hostLog, m => m.Contains("404"));
        }

        [Fact]
        public void LoginWithTheSavedPasswordAndRestoreTheSession()
        {
            // Logs in with the saved password and returns the refresh token.
            string refreshToken = ksp.login(TestEnvironment.Email, "test");
            Assert.NotNull(refreshToken);
            Assert.Equal(TestEnvironment.Email, ksp.client.UserId);

            string renewed = ksp.restore_session(refreshToken, "test");
            Assert.NotNull(renewed);
            Assert.NotEqual(refreshToken, renewed);
            // The used refresh token is refused, giving null and leaving the client logged out.
            Assert.Null(ksp.restore_session(refreshToken, "test"));
            Assert.False(ksp.client.IsLoggedIn);
        }

        [Fact]
        public void LoginWithAWrongSavedPasswordGivesNull()
        {
            // With a wrong saved password, login gives null and the host log records the server's
            // 401.
            TestEnvironment.SaveLogin(TestEnvironment.Email, "wrong");
            Assert.Null(ksp.login(TestEnvironment.Email, "test"));
            Assert.False(ksp.client.IsLoggedIn);
            Assert.Contains(hostLog, m => m.Contains("401"));
        }

        [Fact]
        public void SignHashWithTheOneTimeCodeGivesAVerifiableSignature()
        {
            ksp.openKey(Container(TestEnvironment.Guid));
            Assert.NotNull(ksp.login(TestEnvironment.Email, "test"));
            X509Certificate2 cert = new X509Certificate2(Convert.FromBase64String(ksp.client.Certificate.pemCRT));

            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("document"));
            // Fixed bytes are placed before the 32-byte hash, and signHash receives this whole
            // block. The signature is still verified against the bare hash with PKCS#1 padding.
            byte[] digestInfo = new byte[] { 0x30, 0x31, 0x30, 0x0d, 0x06, 0x09, 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x02, 0x01, 0x05, 0x00, 0x04, 0x20 }.Concat(hash).ToArray();
            string signature = null;
            // Exactly one code dialog opens; it is answered with the last code from the outbox.
            List<string> dialogs = TestEnvironment.WithDialogs(() => signature = ksp.signHash(Convert.ToBase64String(digestInfo)), TestEnvironment.AnswerOtp);

            Assert.Equal(new[] { "FormOtpCode:Signature confirmation" }, dialogs);
            RSA key = (RSA)cert.PublicKey.Key;
            Assert.True(key.VerifyHash(hash, Convert.FromBase64String(signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        [Fact]
        public void SignHashWithAWrongCodeGivesNull()
        {
            ksp.openKey(Container(TestEnvironment.Guid));
            // Starts as a non-null value so that null afterwards shows that signHash returned
            // null.
            string signature = "";
            // Signs 32 zero bytes and answers the code dialog with "x", which the server rejects
            // with 403.
            TestEnvironment.WithDialogs(() => signature = ksp.signHash(Convert.ToBase64String(new byte[32])), form => TestEnvironment.AnswerOtp(form, "x"));
            Assert.Null(signature);
            Assert.Contains(hostLog, m => m.Contains("403"));
        }
    }
}
