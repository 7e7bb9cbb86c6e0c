using Newtonsoft.Json;
using RemoteSignerKSPLib.Forms;
using RemoteSignerKSPLib.Model;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;

namespace RemoteSignerKSPLib
{
    /// <summary>
    /// RemoteSignerKsp COM wrapper for LOCAL instances
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("F75D9DA6-9BA7-41FB-AA46-2F5EB3E63DD7")]
    public class RemoteSignerKSP : IRemoteSignerKSP
    {
        public RemoteSignerClient client = null;  //!< RemoteSignerClient reference for central management in inherited classes
        public IKspLogger logger = null;          //!< Logger reference for central management in inherited classes

        private Thread workingThread = null;      //!< Thread reference for handling of GUI notifications

        public delegate void LogTextDelegate([MarshalAs(UnmanagedType.BStr)] string message); //!< Signature of the function wrapper for logging from a CWN/CAPI instance according to Windows Certificate SDK

        public LogTextDelegate cpp_log = null;    //!< External callback used for CAPI/CNG logging

        private FormController formController;    //!< Controller for GUI forms

        /// <summary>
        /// Init instance with external log function pointer
        /// </summary>
        /// <param name="log_function_pointer">External log function pointer</param>
        public void init(IntPtr log_function_pointer)
        {
            if (log_function_pointer != IntPtr.Zero) {
                //create an instance of the delegate using the function pointer
                cpp_log = (LogTextDelegate)Marshal.GetDelegateForFunctionPointer(log_function_pointer, typeof(LogTextDelegate));

                //test call of the log function
                cpp_log("## RemoteSignerKSP Instance INIT ##");

                //set internal reference to external logger
                logger = new KspLogger(cpp_log);
            } else {
                //set internal reference to external logger
                logger = new KspLogger(null);
            }

            initWithLogger(logger);
        }

        public void initWithLogger(IKspLogger _logger)
        {
            logger = _logger;
            if (this.client == null) {
                //log to external callback and local log file an info message
                logger.debug("\tCreating RemoteSignerClient Instance");
                this.client = new RemoteSignerClient(logger);
                logger.debug("\t########## RemoteSignerClient Instance CREATED #########");
            }
        }

        public RemoteSignerKSP()
        {

        }

        ~RemoteSignerKSP()
        {
            stopWorking();
            logger.debug("!! RemoteSignerKSP Instance Destroy !!");
            this.logger.close();
        }

        /// <summary>
        /// Start theard that monitors the working GUI
        /// </summary>
        /// <param name="app">Application name</param>
        private void startWorking(string app)
        {
            if (this.formController == null) {
                this.formController = new FormController();
            }
            logger.debug("Show Working FORM...");
            FormController controller = this.formController;  //the thread does not hold this instance: Mono's X11 driver keeps every GUI thread
            this.workingThread = new Thread(() =>
            {
                workingThreadStart(controller, app);
            });
            this.formController.Shown.Reset();
            this.workingThread.Start();
            this.formController.Shown.WaitOne(5000);  //no other window is made while it is being made
            logger.debug("Working FORM OPENED");
        }

        /// <summary>
        /// Stops the working animation
        /// </summary>
        private void stopWorking()
        {
            System.Windows.Forms.Application.DoEvents();
            logger.debug("Tryng to close Working FORM...");
            if (this.workingThread != null) {
                this.formController.Close();
                this.workingThread.Join(5000);
                this.workingThread = null;
            }
            logger.debug("Working FORM CLOSED");
        }

        /// <summary>
        /// Thread function that shows the working window
        /// </summary>
        /// <param name="controller">Controller (singleton)</param>
        /// <param name="app">Application name</param>
        private static void workingThreadStart(FormController controller, string app)
        {
            string lang = RemoteSignerClient.LANGUAGE;
            if (!string.IsNullOrWhiteSpace(lang)) {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            }
            FormWorking fw = new FormWorking(controller);
            fw.setApp(app);
            fw.Location = new System.Drawing.Point(0, 0);
            fw.ShowDialog();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Authenticate before open
        /// </summary>
        /// <param name="email">Email of the credentials owner</param>
        /// <param name="app">Application name</param>
        /// <returns>Refresh token</returns>
        public string login(string email, string app)
        {
            string refreshToken = null;
            try {
                string lang = RemoteSignerClient.LANGUAGE;
                if (!string.IsNullOrWhiteSpace(lang)) {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
                }

                startWorking(app);

                System.Windows.Forms.Application.DoEvents();
                client.Login(email, app);
                stopWorking();
                System.Windows.Forms.Application.DoEvents();

                if (!client.IsLoggedIn) {
                    logger.debug("RemoteSignerKSP.login failed to authenticate !");
                    return null;
                }

                logger.debug("RemoteSignerKSP.login clientLogin SUCCESS !");

                refreshToken = client.AccessToken.refresh_token;
                logger.debug("RemoteSignerKSP.login refreshToken obtained");
            } catch (Exception ex) {
                stopWorking();
                logger.debug("RemoteSignerKSP.login:ERROR:" + ex.Message);
            }
            return refreshToken;
        }

        /// <summary>
        /// Opens the selected key container and returns the container unique id
        /// </summary>
        /// <param name="container">Container name</param>
        public string openKey(string container)
        {
            logger.debug("RemoteSignerKSP.openKey start\n");
            string containerGUID = container;

            if (containerGUID.StartsWith("CDP_")) {
                containerGUID = containerGUID.Substring(4).Replace("_", "-"); //remove CDP_ from begin of the container AND HyphenT for - 
            }
            logger.debug("RemoteSignerKSP.openKey guid is " + containerGUID + "\n");

            //try tp read the first certificate with that id info from logged in usr profile( quick)
            client.ReadInstalledCertificate(containerGUID);
            if (client.Certificate == null) {
                //try tp read the certificate info from server
                startWorking(client.App);
                System.Windows.Forms.Application.DoEvents();
                client.ReadCertificateInfo(containerGUID);
                stopWorking();
                System.Windows.Forms.Application.DoEvents();
            }

            string email = client.Certificate.owner_email;

            logger.debug("RemoteSignerKSP.openKey END cert email is <" + (email == null ? "NULL" : email) + ">\n");
            return email;
        }

        public string restore_session(string refresh_token, string app)
        {
            logger.debug("RemoteSignerKSP.restore_session start\n");

            string refreshtoken = null;
            try {
                string lang = RemoteSignerClient.LANGUAGE;
                if (!string.IsNullOrWhiteSpace(lang)) {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
                }

                startWorking(app);

                System.Windows.Forms.Application.DoEvents();
                client.RefreshSession(refresh_token, app);
                stopWorking();
                System.Windows.Forms.Application.DoEvents();

                if (!client.IsLoggedIn) {
                    logger.debug("RemoteSignerKSP.restore_session failed to authenticate !");
                    return null;
                }

                refreshtoken = client.AccessToken.refresh_token;
                logger.debug("RemoteSignerKSP.restore_session refreshToken obtained");
            } catch (Exception ex) {
                stopWorking();
                logger.debug("RemoteSignerKSP.refresh_session:ERROR:" + ex.Message);
            }
            return refreshtoken;
        }

        /// <summary>
        /// Launches a server sign request and shows spinning status forms while waiting for signature result
        /// </summary>
        /// <param name="hash">Hash reference(as provided by WIN Crypto Ex)</param>
        /// <returns>Signature</returns>
        public string signHash(string hash)
        {
            string b64_signature = null;
            try {
                string lang = RemoteSignerClient.LANGUAGE;
                if (!string.IsNullOrWhiteSpace(lang)) {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
                }

                //callback
                string cert_guid = client.Certificate.guid;
                string final_hash = prepareHash(hash);
                logger.debug("KSP signHash with " + cert_guid + " " + hash + " (to sign = " + final_hash + ")  ");

                startWorking(client.App);
                System.Windows.Forms.Application.DoEvents();
                b64_signature = client.SignHash(final_hash, cert_guid);
                stopWorking();
                System.Windows.Forms.Application.DoEvents();

                logger.debug("KSP signHash Signature = " + b64_signature);

            } catch (Exception ex) {
                stopWorking();
                logger.debug("RemoteSignerKSP.SignHash:ERROR:" + ex.Message + "\n");

                logger.debug("RemoteSignerKSP.SignHash:ERROR:" + ex.ToString());
            }
            return b64_signature;
        }


        /// <summary>
        /// Returns hash to be signed based on input hash
        /// </summary>
        /// <param name="inputhash">Input hash</param>
        /// <returns>SHA256 hash based on input hash</returns>
        private string prepareHash(string inputhash)
        {
            logger.debug("RemoteSignerKSP.prepareHash:" + inputhash + "\n");
            string retVal = inputhash;
            logger.debug("RemoteSignerKSP.prepareHash decoding base64 \n");
            byte[] hashInfo = Convert.FromBase64String(inputhash);
            logger.debug("RemoteSignerKSP.prepareHash hashInfo len is " + hashInfo.Length.ToString() + "\n");
            if (hashInfo.Length > 32) {
                //extract ASN headder
                logger.debug("RemoteSignerKSP.prepareHash extracting last 32 bytes as SHA256  \n");
                byte[] shabytes = new byte[32];
                Array.Copy(hashInfo, hashInfo.Length - shabytes.Length, shabytes, 0, shabytes.Length);
                retVal = Convert.ToBase64String(shabytes);
            } else {
                logger.debug("RemoteSignerKSP.prepareHash hash is smaller returning unprocessed\n");
            }
            return retVal;
        }
    }
}
