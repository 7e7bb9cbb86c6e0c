/*
 * Describes the user's one-time-password device as the service returns it and wraps two
 * bearer-authenticated GET calls: Get reads the current device from otp/current, and
 * ConfirmOtpCode submits a code to otp/confirm and returns the resulting SignatureActivationData.
 * Both treat a null response as failure and throw with the client's HttpErrorDescription, and both
 * rely on Newtonsoft.Json matching the lowercase property names to JSON keys.
 */
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel;
using System.IdentityModel.Tokens.Jwt;

namespace RemoteSignerKSPLib.Model
{
    public class OtpDevice
    {
        public string name { get; set; }
        public string devicetype { get; set; }
        public bool activated { get; set; }
        public string pubkey_modulus { get; set; }
        public string pubkey_exponent { get; set; }
        public string privkey { get; set; }
        public string phonenumber { get; set; }
        public string confirmcode { get; set; }
        public bool confirmed { get; set; }
        public bool confirmrequired { get; set; }
        public string confirmwithcertificate { get; set; }
        public ToBeConfirmedRecord[] confirmrecords { get; set; }
        public string confirmerror { get; set; }
        public int confirmfailcount { get; set; }
        public OtpDeliverChanel deliverchanel { get; set; }
        public string operationid { get; set; }
        /// <summary>
        /// Unlike ConfirmOtpCode, this takes no logger and writes nothing to the log.
        /// </summary>
        public static OtpDevice Get(KeycloakAccessToken accessToken, string serviceBaseUrl, string serviceRootPath)
        {
            HttpClient client = new HttpClient();
            client.SetBearerAuthorization(accessToken.access_token);
            string url = serviceBaseUrl + serviceRootPath + "/otp/current";

            string jsonString = client.Get(url);
            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }
            OtpDevice otp = JsonConvert.DeserializeObject<OtpDevice>(jsonString);  //dezerializare
            return otp;
        }
        public static SignatureActivationData ConfirmOtpCode(string otpCode, KeycloakAccessToken accessToken, string serviceBaseUrl, string serviceRootPath, IKspLogger logger)
        {
            logger.debug("OtpDevice.ConfirmOtpCode .. ");

            HttpClient client = new HttpClient();
            client.SetBearerAuthorization(accessToken.access_token);
            // The code is URL-encoded so characters such as + or & survive the query string.
            string url = serviceBaseUrl + serviceRootPath + "/otp/confirm?otpcode=" + System.Net.WebUtility.UrlEncode(otpCode);
            // The logged URL leaves out the query string, so the code itself never reaches the
            // log.
            logger.debug("OtpDevice.ConfirmOtpCode to url " + serviceBaseUrl + serviceRootPath + "/otp/confirm");
            string jsonString = client.Get(url);
            logger.debug("OtpDevice.ConfirmOtpCode response  " + jsonString);

            if (jsonString == null) {
                throw new Exception(client.HttpErrorDescription);
            }
            // A body of the literal JSON null makes this return null rather than throw.
            SignatureActivationData otp = JsonConvert.DeserializeObject<SignatureActivationData>(jsonString);  //dezerializare
            return otp;
        }

    }
}
