/*
 * Sends one synchronous HTTP request per call with HttpWebRequest. Once SetBearerAuthorization has
 * stored a token, every later request of this instance carries it as a bearer Authorization
 * header. Success gives the response body as UTF-8 text. A WebException gives null and leaves the
 * reason in HttpErrorDescription, which each call clears first.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace RemoteSignerKSPLib
{
    /// <summary>
    /// Minimal HTTP client used by the model classes: returns the response body, or null with HttpErrorDescription set
    /// </summary>
    public class HttpClient
    {
        private string bearerToken = null;  //!< Access token sent as bearer authorization

        public string HttpErrorDescription { get; private set; }

        public void SetBearerAuthorization(string token)
        {
            bearerToken = token;
        }

        public string Get(string url)
        {
            return Send("GET", url, null, false);
        }

        /// <summary>
        /// Posts content as application/json (json = true) or application/x-www-form-urlencoded
        /// </summary>
        public string Post(string url, string content, bool json)
        {
            return Send("POST", url, content, json);
        }

        private string Send(string method, string url, string content, bool json)
        {
            HttpErrorDescription = null;
            // Only WebException is caught; others, such as a malformed url from WebRequest.Create,
            // reach the caller.
            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                if (bearerToken != null) {
                    request.Headers[HttpRequestHeader.Authorization] = "Bearer " + bearerToken;
                }
                // A null body sends neither a content type nor a request stream, as Get does. An
                // empty string still sends a zero-length body with a content type.
                if (content != null) {
                    request.ContentType = json ? "application/json" : "application/x-www-form-urlencoded";
                    byte[] data = Encoding.UTF8.GetBytes(content);
                    using (Stream stream = request.GetRequestStream()) {
                        stream.Write(data, 0, data.Length);
                    }
                }
                using (WebResponse response = request.GetResponse()) {
                    return ReadBody(response);
                }
            } catch (WebException ex) {
                // Error statuses such as 401 or 500 arrive here with a response, giving e.g. "401
                // Unauthorized: " followed by the server's body. Failures without a response, such
                // as a refused connection, give only the exception message.
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response == null) {
                    HttpErrorDescription = ex.Message;
                } else {
                    using (response) {
                        HttpErrorDescription = (int)response.StatusCode + " " + response.StatusDescription + ": " + ReadBody(response);
                    }
                }
                return null;
            }
        }

        private static string ReadBody(WebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) {
                return reader.ReadToEnd();
            }
        }
    }
}
