/*
 * Fetches a remote XML manifest of tab links, ticker items and email-share text, tagging every URL
 * with a hash derived from the local user. Initialize builds the hash, substitutes it into the
 * manifest URL and downloads and parses the manifest. It then substitutes the hash into the parsed
 * tab and ticker URLs. ShareViaEmail opens a mailto link built from the manifest text and counts
 * each share. SendEmailShareCount reports that count to the manifest's callback URL at most once
 * per threshold period unless forced. The public entry points lock _sync around the shared static
 * state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace VmApp
{

    public static class WebBug
    {

        /// <summary>
        /// Returns true at once after a successful fetch. A failed fetch leaves _hasManifest false,
        /// so a later call tries again.
        /// </summary>
        public static bool Initialize()
        {
            lock (_sync)
            {
                if (_hasManifest)
                {
                    return true;
                }

                // create the hash for this user
                _hash = WebBug.CreateUserHash();

                // update the manifest URL with the user hash
                _urlManifest = _urlManifest.Replace("userhash=", "userhash=" + _hash);

                // retrieve the manifest file; this may time out
                WebBug.GetManifestFile();

                // update all URLs with the user hash
                WebBug.UpdateUrlsWithHash();

                // NOTE: _hasManifest is set in GetManifestFile if all goes well
                return _hasManifest;
            }
        }

        public static bool HasManifest
        {
            get { return _hasManifest; }
        }

        public static Dictionary<string, string> TickerItems
        {
            // Returns a copy, so callers cannot change the internal dictionary through it.
            get { return new Dictionary<string, string>(_ticker); }
        }

        public static Dictionary<string, string> TabItems
        {
            get { return new Dictionary<string, string>(_tabs); }
        }

        public static void ShareViaEmail()
        {
            lock (_sync)
            {
                // Subject and body are percent-escaped so spaces and ampersands in the manifest
                // text cannot break the mailto query. A missing value becomes an empty string.
                String mailtoUrl = string.Format("mailto:?subject={0}&body={1}",
                    Uri.EscapeDataString(_emailSubject ?? string.Empty),
                    Uri.EscapeDataString(_emailBody ?? string.Empty));
                // Counted when the mail client is launched, not when any mail is sent.
                _emailShareCount++;
                WebBug.PerformSystemAction(mailtoUrl);
            }
        }

        public static void SendEmailShareCount(bool force)
        {
            lock (_sync)
            {
                // _lastShareSync starts at DateTime.MinValue, so the first call with a nonzero
                // count is always past the 12-hour threshold.
                bool syncExpired = (DateTime.Now - _lastShareSync) > _shareSyncThreshold;
                if ((force && _emailShareCount > 0) || (syncExpired && _emailShareCount > 0))
                {
                    // For example, a count of 3 turns "count=" into "count=3" in the callback URL.
                    // The count resets whether or not the request succeeded, because
                    // SendWebRequest swallows errors.
                    string shareCountUrl = _urlEmailShare.Replace("count=", "count=" + _emailShareCount.ToString());
                    WebBug.SendWebRequest(shareCountUrl);
                    _emailShareCount = 0;
                    _lastShareSync = DateTime.Now;
                }
            }
        }

        /**=================================
        ----- Private Methods
        =================================**/

        private static HttpWebResponse SendWebRequest(string url)
        {
            HttpWebResponse webResp = null;
            try
            {
                // Sets the process-wide default proxy to the system proxy before every request, so
                // requests go through the user's configured proxy.
                System.Net.WebRequest.DefaultWebProxy = System.Net.WebRequest.GetSystemWebProxy();
                HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(url);
                // Any exception, including a non-success HTTP status thrown by GetResponse, is
                // swallowed, and the method returns null.
                webResp = (HttpWebResponse)webReq.GetResponse();
                return webResp;
            }
            catch (Exception)
            {
                // catch connection errors
                return webResp;
            }
        }

        /// <summary>
        /// _hasManifest becomes true only when the download and all three parsing sections
        /// complete. Any exception lands in the catch below and leaves it unchanged.
        /// </summary>
        private static void GetManifestFile()
        {
            try
            {
                HttpWebResponse webResp = WebBug.SendWebRequest(_urlManifest);
                if (webResp.StatusCode != HttpStatusCode.OK)
                {
                    // 200 response expected; mark no manifest and return
                    _hasManifest = false;
                    return;
                }

                using (MemoryStream ms = new MemoryStream())
                {

                    // get the stream, this is disposed when done
                    byte[] buffer;
                    int count;
                    using (Stream stm = webResp.GetResponseStream())
                    {
                        buffer = new byte[1024];
                        // Copies the response in 1 KB chunks until Read returns 0. The buffered
                        // copy is rewound before parsing because XmlDocument.Load reads from the
                        // current position.
                        count = stm.Read(buffer, 0, buffer.Length);
                        while (count > 0)
                        {
                            ms.Write(buffer, 0, count);
                            count = stm.Read(buffer, 0, buffer.Length);
                        }
                    }
                    ms.Seek(0, SeekOrigin.Begin);
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the downloaded
                    // XML are not fetched.
                    doc.XmlResolver = null;
                    doc.Load(ms);
                    XmlNodeList nodes = doc.SelectNodes("/freetool/tabs/tab");
                    foreach (XmlNode node in nodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            string title = string.Empty;
                            string url = string.Empty;
                            if (element.HasAttribute("title"))
                            {
                                title = element.GetAttribute("title").Trim();
                            }
                            if (element.HasAttribute("url"))
                            {
                                url = element.GetAttribute("url").Trim();
                            }
                            if (!string.IsNullOrEmpty(title) &&
                                !string.IsNullOrEmpty(url))
                            {
                                // Entries with an empty title or URL are skipped. A repeated title
                                // overwrites the earlier URL.
                                _tabs[title] = url;
                            }
                        }
                    }
                    nodes = doc.SelectNodes("/freetool/ticker/tickerItem");
                    foreach (XmlNode node in nodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            string text = string.Empty;
                            string url = string.Empty;
                            if (element.HasAttribute("text"))
                            {
                                text = element.GetAttribute("text").Trim();
                            }
                            if (element.HasAttribute("url"))
                            {
                                url = element.GetAttribute("url").Trim();
                            }
                            if (!string.IsNullOrEmpty(text) &&
                                !string.IsNullOrEmpty(url))
                            {
                                _ticker[text] = url;
                            }
                        }
                    }
                    nodes = doc.SelectNodes("/freetool/share/shareItem");
                    foreach (XmlNode node in nodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            string type = string.Empty;
                            if (element.HasAttribute("type"))
                            {
                                type = element.GetAttribute("type").Trim();
                            }
                            // Only a shareItem whose type is "email", in any letter case, is read.
                            // Its message, subject and callbackurl child elements are matched
                            // case-insensitively, and a later one of the same name wins.
                            if (type.ToLowerInvariant() == "email" &&
                                element.HasChildNodes)
                            {
                                foreach (XmlElement child in element.ChildNodes)
                                {
                                    if (child != null)
                                    {
                                        if (child.Name.ToLowerInvariant() == "message")
                                        {
                                            _emailBody = child.InnerText.Trim();
                                        }
                                        if (child.Name.ToLowerInvariant() == "subject")
                                        {
                                            _emailSubject = child.InnerText.Trim();
                                        }
                                        if (child.Name.ToLowerInvariant() == "callbackurl" &&
                                            child.HasAttribute("URL"))
                                        {
                                            _urlEmailShare = child.GetAttribute("URL");
                                            if (_urlEmailShare.Contains("?"))
                                            {
                                                // The hash is inserted only when the callback URL
                                                // has a query string. Without a "?", the URL is kept
                                                // unchanged.
                                                _urlEmailShare = _urlEmailShare.Replace("userhash=", "userhash=" + _hash);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    _hasManifest = true;
                }
            }
            catch (Exception)
            {
                // catch our errors
            }
        }

        private static void UpdateUrlsWithHash()
        {
            // replace tokens with hash
            List<string> tabs = new List<string>(_tabs.Keys);
            // Iterates a copy of the keys because assigning through the indexer while enumerating
            // the dictionary's own Keys collection would throw.
            foreach (string title in tabs)
            {
                if (_tabs.ContainsKey(title))
                {
                    _tabs[title] = _tabs[title].Replace("userhash=", "userhash=" + _hash);
                }
            }
            List<string> ticker = new List<string>(_ticker.Keys);
            foreach (string text in ticker)
            {
                if (_ticker.ContainsKey(text))
                {
                    _ticker[text] = _ticker[text].Replace("userhash=", "userhash=" + _hash);
                }
            }
        }

        private static void PerformSystemAction(string action)
        {
            try
            {
                if (action != null && action.Trim().Length > 0)
                {
                    // Hands the string to the shell, so a mailto URL opens the default mail
                    // client. Failures are ignored.
                    Process.Start(action);
                }
            }
            catch (Exception)
            {
                // catch our errors
            }
        }

        /// <summary>
        /// Hashes the machine name, domain and user name together, so the same account on the same
        /// machine always gives the same value.
        /// </summary>
        private static string CreateUserHash()
        {
            // sanitized domain info to generate user identification hash
            String domainInfo = System.Environment.MachineName +
                System.Environment.UserDomainName +
                System.Environment.UserName;
            ASCIIEncoding encoder = new ASCIIEncoding();
            // ASCII encoding replaces any non-ASCII character with '?', so names differing only in
            // such characters hash alike.
            byte[] domainData = encoder.GetBytes(domainInfo);
            MD5 md5 = MD5.Create();
            byte[] hash = null;
            if (md5 != null)
            {
                hash = md5.ComputeHash(domainData);
                md5.Clear();
            }
            StringBuilder sb = new StringBuilder(32);
            if (hash != null)
            {
                foreach (byte b in hash)
                {
                    // MD5 gives 16 bytes, which become 32 lowercase hex characters. The
                    // StringBuilder capacity matches that length.
                    sb.Append(b.ToString("x2"));
                }
            }
            return sb.ToString().Trim();
        }

        // member data
        private static bool _hasManifest = false;
        private static string _urlEmailShare = string.Empty;
        /// <summary>
        /// Read once, when the class is first used. Initialize then rewrites it in place with the
        /// user hash.
        /// </summary>
        private static string _urlManifest = new Properties.AppSettings().ManifestUrl;
        private static string _hash = string.Empty;
        private static int _emailShareCount = 0;
        private static string _emailSubject = string.Empty;
        private static string _emailBody = string.Empty;
        private static Dictionary<string, string> _ticker = new Dictionary<string, string>();
        private static Dictionary<string, string> _tabs = new Dictionary<string, string>();
        private static object _sync = new Object();
        private static DateTime _lastShareSync = DateTime.MinValue;
        /// <summary>
        /// Minimum interval between unforced share-count reports.
        /// </summary>
        private static TimeSpan _shareSyncThreshold = TimeSpan.FromHours(12);
    }
}
