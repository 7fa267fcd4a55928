// Stand-in for the cloud archive service that the DalvaVik plug-in (035) stores objects in: the
// REST asset and bulk-search endpoints and the SOAP destruction and storage-information services
// that the plug-in calls, over plain HTTP on 127.0.0.1. It keeps every asset in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ArchiveService
{
    public class ArchiveServer : IDisposable
    {
        private const string PropertyHeader = "x-im-asset-property-";
        private const string SoapNs = "http://soap.assetarchive.example/10-2008/";

        private class Asset
        {
            public byte[] Content;
            // property name -> (xml type, value text)
            public Dictionary<string, KeyValuePair<string, string>> Properties = new Dictionary<string, KeyValuePair<string, string>>(StringComparer.OrdinalIgnoreCase);
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Asset> assets = new Dictionary<string, Asset>();
        private int nextId;

        /// <param name="prefix">for example http://127.0.0.1:18035/</param>
        public ArchiveServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return; // closed
            }
            try
            {
                lock (assets)
                    Handle(context.Request, context.Response);
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                Console.Error.WriteLine(ex);
            }
            context.Response.Close();
        }

        private void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            const string inline = "/asl-v1/rest/asset/inline";
            if (path == inline && request.HttpMethod == "PUT")
                PutInline(request, response);
            else if (path.StartsWith(inline + "/"))
                GetInline(Uri.UnescapeDataString(path.Substring(inline.Length + 1)), request, response);
            else if (path == "/asl-v1/rest/search/bulk" && request.HttpMethod == "POST")
                Search(request, response);
            else if (path.StartsWith("/asl-v1/soap/") && request.HttpMethod == "POST")
                Soap(path.Substring("/asl-v1/soap/".Length), request, response);
            else
                response.StatusCode = 404;
        }

        private void PutInline(HttpListenerRequest request, HttpListenerResponse response)
        {
            Asset asset = new Asset();
            using (MemoryStream body = new MemoryStream())
            {
                request.InputStream.CopyTo(body);
                asset.Content = body.ToArray();
            }
            foreach (string name in request.Headers.AllKeys)
            {
                if (!name.StartsWith(PropertyHeader, StringComparison.OrdinalIgnoreCase))
                    continue;
                Dictionary<string, string> parts = request.Headers[name].Split(';')
                    .Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
                    .ToDictionary(p => p[0].Trim(), p => p[1]);
                asset.Properties[name.Substring(PropertyHeader.Length)] = new KeyValuePair<string, string>(
                    parts.ContainsKey("type") ? parts["type"] : "string", parts.ContainsKey("value") ? parts["value"] : "");
            }
            string id = "asset-" + (++nextId).ToString("D6");
            asset.Properties["meta:assetId"] = new KeyValuePair<string, string>("string", id);
            asset.Properties["meta:temporaryAssetId"] = new KeyValuePair<string, string>("string", id);
            asset.Properties["meta:assetDate"] = new KeyValuePair<string, string>("dateTime", DateTime.UtcNow.AddTicks(nextId).ToString("o"));
            assets[id] = asset;
            response.StatusCode = 201;
            response.Headers.Add("x-im-asset-id", id);
        }

        private void GetInline(string id, HttpListenerRequest request, HttpListenerResponse response)
        {
            Asset asset;
            if (!assets.TryGetValue(id, out asset))
            {
                response.StatusCode = 404;
                return;
            }
            foreach (KeyValuePair<string, KeyValuePair<string, string>> p in asset.Properties.Where(p => !p.Key.StartsWith("meta:")))
                response.Headers.Add(PropertyHeader + p.Key, "value=" + p.Value.Value + ";type=" + p.Value.Key);
            if (request.HttpMethod == "HEAD")
                return;

            long from = 0, to = asset.Content.Length - 1;
            Match range = Regex.Match(request.Headers["Range"] ?? "", @"bytes=(\d+)-(\d*)");
            if (range.Success)
            {
                from = long.Parse(range.Groups[1].Value);
                if (range.Groups[2].Value.Length > 0)
                    to = Math.Min(to, long.Parse(range.Groups[2].Value));
                response.StatusCode = 206;
            }
            int count = (int)Math.Max(0, to - from + 1);
            response.ContentLength64 = count;
            response.OutputStream.Write(asset.Content, (int)Math.Min(from, asset.Content.Length), count);
        }

        // <bulkSearchWithSql><statement>Select a,b from archive [where] cond</statement></bulkSearchWithSql>
        private void Search(HttpListenerRequest request, HttpListenerResponse response)
        {
            XmlDocument query = new XmlDocument();
            query.Load(request.InputStream);
            string statement = query.SelectSingleNode("//statement").InnerText;
            Match parts = Regex.Match(statement, @"^\s*select\s+(.*?)\s+from\s+archive\s*(?:where\s+)?(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!parts.Success)
            {
                WriteXml(response, "<bulkSearchResults><status>FAILURE</status><errorCode>1000</errorCode></bulkSearchResults>");
                return;
            }
            string[] columns = parts.Groups[1].Value.Split(',').Select(c => c.Trim()).ToArray();
            string condition = parts.Groups[2].Value;

            StringBuilder xml = new StringBuilder("<bulkSearchResults><status>SUCCESS</status>");
            foreach (Asset asset in assets.Values.Where(a => Matches(a, condition)))
            {
                xml.Append("<searchResult>");
                foreach (string column in columns)
                {
                    KeyValuePair<string, string> value;
                    if (asset.Properties.TryGetValue(column, out value))
                        xml.Append("<field><name>").Append(SecurityElement.Escape(column)).Append("</name><value>")
                           .Append(SecurityElement.Escape(value.Value)).Append("</value></field>");
                }
                xml.Append("</searchResult>");
            }
            WriteXml(response, xml.Append("</bulkSearchResults>").ToString());
        }

        // Terms joined by "and": contains(col,'pattern') with * as wildcard, or col=value.
        private static bool Matches(Asset asset, string condition)
        {
            const string literal = @"'((?:[^']|'')*)'";
            foreach (Match term in Regex.Matches(condition, @"contains\(\s*([\w:]+)\s*,\s*" + literal + @"\s*\)|([\w:]+)\s*=\s*(?:" + literal + @"|([^\s)]+))", RegexOptions.IgnoreCase))
            {
                bool isContains = term.Groups[1].Success;
                string column = isContains ? term.Groups[1].Value : term.Groups[3].Value;
                string wanted = (isContains ? term.Groups[2].Value : term.Groups[4].Success ? term.Groups[4].Value : term.Groups[5].Value).Replace("''", "'");
                KeyValuePair<string, string> value;
                if (!asset.Properties.TryGetValue(column, out value))
                    return false;
                bool ok = isContains
                    ? Regex.IsMatch(value.Value, Regex.Escape(wanted).Replace(@"\*", ".*"), RegexOptions.IgnoreCase)
                    : string.Equals(value.Value, wanted, StringComparison.OrdinalIgnoreCase);
                if (!ok)
                    return false;
            }
            return true;
        }

        private void Soap(string service, HttpListenerRequest request, HttpListenerResponse response)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.Load(request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(envelope.NameTable);
            ns.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
            XmlNode call = envelope.SelectSingleNode("/s:Envelope/s:Body/*", ns);
            string reply;
            if (service == "DestructionService" && call.LocalName == "destroyAssets")
            {
                List<string> ids = call.ChildNodes.Cast<XmlNode>().Where(n => n.LocalName == "assetId").Select(n => n.InnerText).ToList();
                string missing = ids.FirstOrDefault(id => !assets.ContainsKey(id));
                if (missing != null)
                {
                    Fault(response, 2007, "Asset " + missing + " does not exist");
                    return;
                }
                ids.ForEach(id => assets.Remove(id));
                reply = "<destroyAssetsResponse xmlns=\"" + SoapNs + "\"/>";
            }
            else if (service == "StorageInformationService" && call.LocalName == "getStorageInfoSummary")
            {
                long stored = assets.Values.Sum(a => (long)a.Content.Length);
                reply = "<getStorageInfoSummaryResponse xmlns=\"" + SoapNs + "\"><storageInfoSummary xmlns=\"\"><totalStorageInfo><storedSize>"
                    + stored + "</storedSize></totalStorageInfo></storageInfoSummary></getStorageInfoSummaryResponse>";
            }
            else
            {
                Fault(response, 3000, "Operation " + service + "." + call.LocalName + " is not served");
                return;
            }
            WriteXml(response, Envelope(reply));
        }

        private static void Fault(HttpListenerResponse response, int code, string message)
        {
            response.StatusCode = 500;
            WriteXml(response, Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(message)
                + "</faultstring><detail><Error xmlns=\"" + SoapNs + "\"><ErrorCode>" + code + "</ErrorCode><ErrorMessage>"
                + SecurityElement.Escape(message) + "</ErrorMessage></Error></detail></soap:Fault>"));
        }

        private static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + body + "</soap:Body></soap:Envelope>";
        }

        private static void WriteXml(HttpListenerResponse response, string xml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }

    public static class Program
    {
        // mono ArchiveService.exe [prefix]: serves until Enter is pressed (or is killed, without a console).
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:18035/";
            using (ArchiveServer server = new ArchiveServer(prefix))
            {
                server.Start();
                Console.WriteLine("Archive stand-in listening on " + prefix);
                if (Console.ReadLine() == null)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
