using System;
using System.Runtime.InteropServices;

namespace RemoteSignerKSPLib
{
    class WinCrypt
    {
        #region WIN API Constants, Structs & Classes

        //CNG Key handle cryptographic algorithm
        public const uint AT_KEYEXCHANGE = 0x00000001;
        public const uint AT_SIGNATURE = 0x00000002;

        //cryptographic service providers
        public const uint PROV_CNG = 0x00000000;
        public const uint PROV_RSA_FULL = 0x00000001;

        //ID of the key provider information property
        public const int CERT_KEY_PROV_INFO_PROP_ID = 2;


        /*
		* link cert to container, copied from https://social.microsoft.com/Forums/en-US/c9bb3a21-1f46-436b-99c5-fdbc94f8aeab/getting-a-cng-key-to-a-x509certificate2-private-key-c?forum=clr
		*/
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct CRYPT_KEY_PROV_INFO
        {

            [MarshalAs(UnmanagedType.LPWStr)]
            internal string pwszContainerName;

            [MarshalAs(UnmanagedType.LPWStr)]
            internal string pwszProvName;

            internal uint dwProvType;

            internal uint dwFlags;

            internal uint cProvParam;

            internal IntPtr rgProvParam;

            internal uint dwKeySpec;

        }

        #endregion

        #region WIN API DLL Calls

        /*
		* link cert to container, copied from https://social.microsoft.com/Forums/en-US/c9bb3a21-1f46-436b-99c5-fdbc94f8aeab/getting-a-cng-key-to-a-x509certificate2-private-key-c?forum=clr
		*/
        [DllImport("CRYPT32.DLL", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool CertSetCertificateContextProperty
                                        (IntPtr pCertContext,          //The certificate
                                           int dwPropId,              //integer Id Representing the type of data about to be added 
                                           int dwFlags,               //flags if we decide to overwrite the certificate
                                           IntPtr pvData);            //The property we are adding
        #endregion
    }
}
