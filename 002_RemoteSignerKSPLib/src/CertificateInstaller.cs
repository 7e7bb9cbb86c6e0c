using RemoteSignerKSPLib.Model;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace RemoteSignerKSPLib
{
    /// <summary>
    /// Registers remote certificates in the current user's personal store, linked to their key container
    /// </summary>
    public static class CertificateInstaller
    {
        public const string PROVIDER_NAME = "RemoteSigner Key Storage Provider";  //!< Name of the key storage provider that holds the containers

        /// <summary>
        /// Installs the certificate and links it to the container of the guid
        /// </summary>
        /// <param name="pemCRT">Certificate, base64 DER</param>
        /// <param name="guid">Certificate unique id</param>
        public static void RegisterCertificate(string pemCRT, string guid)
        {
            X509Certificate2 cert = new X509Certificate2(Convert.FromBase64String(pemCRT));
            WinCrypt.CRYPT_KEY_PROV_INFO provInfo = new WinCrypt.CRYPT_KEY_PROV_INFO()
            {
                pwszContainerName = new CertificateInfo() { guid = guid }.GetContainerName(),
                pwszProvName = PROVIDER_NAME,
                dwProvType = WinCrypt.PROV_CNG,
                dwKeySpec = WinCrypt.AT_SIGNATURE
            };
            IntPtr data = Marshal.AllocHGlobal(Marshal.SizeOf(provInfo));
            Marshal.StructureToPtr(provInfo, data, false);
            try {
                if (!WinCrypt.CertSetCertificateContextProperty(cert.Handle, WinCrypt.CERT_KEY_PROV_INFO_PROP_ID, 0, data)) {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            } finally {
                Marshal.DestroyStructure(data, typeof(WinCrypt.CRYPT_KEY_PROV_INFO));
                Marshal.FreeHGlobal(data);
            }

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            store.Close();
            RegistryHelper.HKCU_SetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CERT_" + guid, cert.Thumbprint);
        }

        /// <summary>
        /// Returns the installed certificate of the guid, or null
        /// </summary>
        public static X509Certificate2 ReadInstalledCertificate(string guid)
        {
            string thumbprint = RegistryHelper.HKCU_GetKeyValue(RemoteSignerClient.REGISTRY_KEY, "CERT_" + guid, null);
            if (thumbprint == null) {
                return null;
            }
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
            store.Close();
            return found.Count > 0 ? found[0] : null;
        }
    }
}
