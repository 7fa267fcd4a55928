/*
 * Asks a remote file service for a download URL for a file id. The file id, licence key and a UTC
 * timestamp are joined, RSA-encrypted with an embedded public key, Base64- and URL-encoded, and
 * sent as a GET query to a host taken from the machine variable QCSHOSTNAME or a built-in default.
 * The service's XML reply supplies the URL; on failure the method returns false and puts a
 * readable reason in the same out parameter.
 */
using System;
using System.Security.Cryptography;
using System.Net;
using System.IO;
using System.Text;
using System.Xml;
using System.Web;
using System.Globalization;

namespace Installer.BLL
{
    class WebServices
    {
        /// <summary>
        /// Used when the machine-level QCSHOSTNAME variable is unset or empty.
        /// </summary>
        private string QCS_HOST_NAME = "files.vendor.example";
        /// <summary>
        /// {0} receives the encrypted, URL-encoded payload.
        /// </summary>
        private string PhoneHomeURL = "/QCSService.svc/phonehomeurl?value={0}";
        private string _Host;

        public string Host
        {
            get { return _Host; }
            set { _Host = value; }
        }

        public bool GetUrlForFileId(string licensekey, string fileid, out string requesturl, out string downloadurl)
        {
            // Invariant culture keeps the timestamp text identical whatever the machine's regional
            // settings.
            string datenow = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
            // The fields go in the order fileid|licensekey|timestamp; a "|" inside either argument
            // would shift the fields.
            string stringtoencrypt = String.Join("|", new string[] { fileid, licensekey, datenow });
            string encryptedvalue = Encrypt(stringtoencrypt);
            string url = GetHostname() + String.Format(PhoneHomeURL, encryptedvalue);
            requesturl = url;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            WebResponse resp;
            string rspstr;
            XmlDocument doc;

            try
            {
                resp = request.GetResponse();
                rspstr = GetReponseString(resp);
                doc = new XmlDocument();
                doc.LoadXml(rspstr);
                // Success expects an XML root element named "string" whose text is the URL. Only
                // WebException is caught, so a reply that is not XML or lacks that root throws out
                // of this method.
                downloadurl = doc["string"].InnerText;
                return true;

            }
            catch (WebException ex)
            {
                // GetResponse raises WebException both for error status codes and for network
                // failures; only the former carries a response, whose ErrorData/Reason text is
                // reported.
                if (ex.Response != null)
                {
                    doc = new XmlDocument();
                    doc.LoadXml(GetReponseString(ex.Response));
                    downloadurl = "Web Service error: " + doc["ErrorData"]["Reason"].InnerText;
                }
                else
                {
                    downloadurl = "HTTP Error: Unable to reach file service.";
                }
                return false;

            }

        }

        /// <summary>
        /// Reads the whole body as UTF-8.
        /// </summary>
        private static string GetReponseString(WebResponse response)
        {
            Stream stream = response.GetResponseStream();
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            return reader.ReadToEnd();
        }


        public bool StagingEnvironment
        {
            get
            {
                // True only when the machine-level QCSHOSTNAME equals the staging host name,
                // ignoring case; an unset variable gives false.
                string qcsHostname = Environment.GetEnvironmentVariable("QCSHOSTNAME", EnvironmentVariableTarget.Machine);
                if (!String.IsNullOrEmpty(qcsHostname))
                {
                    return (String.Compare(qcsHostname, "stage-files.vendor.example", true) == 0 ? true : false);
                }
                return false;
            }
        }

        /// <summary>
        /// The machine variable overrides the default. Any name containing the default host name,
        /// the staging one included, gets https, and every other name gets plain http.
        /// </summary>
        private string GetHostname()
        {
            string qcsHostname = Environment.GetEnvironmentVariable("QCSHOSTNAME", EnvironmentVariableTarget.Machine);
            if (String.IsNullOrEmpty(qcsHostname))
                qcsHostname = QCS_HOST_NAME;

            if (qcsHostname.Contains("files.vendor.example"))
                qcsHostname = @"https://" + qcsHostname;
            else
                qcsHostname = @"http://" + qcsHostname;

            return qcsHostname;
        }
        /// <summary>
        /// Uses the embedded public key with PKCS#1 v1.5 padding (the false argument), so the input
        /// must fit within that key's size limit. ASCII conversion turns any non-ASCII character
        /// into '?'. Base64 output can contain '+', '/' and '=', and UrlEncode escapes them so the
        /// value survives in the query string.
        /// </summary>
        private string Encrypt(string rawvalue)
        {
            string publickey = "<RSAKeyValue><Modulus>olBFqfC/AdPCbGeUhAcjGC341BqQxn+xTSvvi5ZUsqmcL5oNLlRqMOiBYiAl8fO7dFuI+coUgGAngt1pA1mW/i1ZG2HlR6MOYi1P/i3UEd4nlE8iIyCOTuut7wgt/BXBCHKtyRS9BHTy5ab2/PXaWo3anwxuuiCnyZhz7NOkOj0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
            RSA.FromXmlString(publickey);

            UnicodeEncoding ByteConverter = new UnicodeEncoding();
            byte[] DataToEncrypt = Encoding.ASCII.GetBytes(rawvalue);

            byte[] encryptedData = RSA.Encrypt(DataToEncrypt, false);

            return HttpUtility.UrlEncode(Convert.ToBase64String(encryptedData));

        }
    }
}
