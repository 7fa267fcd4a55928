// Stand-in for a vSphere server (vCenter/ESX): answers the vim25 SOAP operations VmApp calls
// (RetrieveServiceContent, Login, Logout, RetrieveProperties, CreateFilter, WaitForUpdates,
// PowerOnVM_Task, PowerOffVM_Task, SuspendVM_Task, ResetVM_Task, CreateSnapshot_Task) over HTTPS
// on 127.0.0.1, from the inventory it is given, keeping sessions, tasks and VM states in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace VimServer
{
    public sealed class VimSoapServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";
        private static readonly XNamespace V = "urn:vim25";
        private const string CookieName = "vmware_soap_session";

        private static readonly Lazy<X509Certificate2> SharedCertificate = new Lazy<X509Certificate2>(() => SelfSignedCertificate("127.0.0.1"));

        private readonly object _sync = new object();
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private TcpListener _listener;

        public VimSoapServer(string inventoryXml)
        {
            Inventory = new Inventory(inventoryXml);
            Certificate = SharedCertificate.Value;
        }

        public Inventory Inventory { get; private set; }

        /// <summary>The self-signed certificate the server presents; clients decide whether to trust it.</summary>
        public X509Certificate2 Certificate { get; private set; }

        public int Port { get; private set; }

        /// <summary>Lets a caller read the inventory without racing the server's own threads.</summary>
        public T Read<T>(Func<Inventory, T> reader)
        {
            lock (_sync)
                return reader(Inventory);
        }

        /// <summary>Port 0 takes any free port.</summary>
        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "VimServer" }.Start();
        }

        public void Dispose()
        {
            if (_listener != null)
                _listener.Stop();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (var ssl = new SslStream(client.GetStream()))
                {
                    ssl.AuthenticateAsServer(Certificate, false, SslProtocols.Tls12, false);
                    while (ServeRequest(ssl)) { }
                }
            }
            catch (IOException) { }
            catch (AuthenticationException) { }
        }

        /// <summary>One HTTP request and its answer; false when the client closed the connection.</summary>
        private bool ServeRequest(Stream stream)
        {
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var line = ReadLine(stream);
            if (string.IsNullOrEmpty(line))
                return false;
            for (var h = ReadLine(stream); !string.IsNullOrEmpty(h); h = ReadLine(stream))
            {
                var colon = h.IndexOf(':');
                if (colon > 0)
                    headers[h.Substring(0, colon).Trim()] = h.Substring(colon + 1).Trim();
            }
            string value;
            if (headers.TryGetValue("Expect", out value) && value.StartsWith("100", StringComparison.Ordinal))
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            var body = new byte[headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0];
            for (int read = 0; read < body.Length;)
            {
                int n = stream.Read(body, read, body.Length - read);
                if (n <= 0)
                    return false;
                read += n;
            }

            string cookie = null;
            if (headers.TryGetValue("Cookie", out value))
                cookie = value.Split(';').Select(c => c.Trim()).Where(c => c.StartsWith(CookieName + "=", StringComparison.Ordinal))
                    .Select(c => c.Substring(CookieName.Length + 1).Trim('"')).FirstOrDefault();

            int status = 200;
            string setCookie = null;
            XElement answer;
            try
            {
                var request = XDocument.Parse(Encoding.UTF8.GetString(body)).Root.Element(Soap + "Body").Elements().First();
                answer = new XElement(V + (request.Name.LocalName + "Response"), Dispatch(request, ref cookie, out setCookie));
            }
            catch (VimFault fault)
            {
                status = 500;
                answer = new XElement(Soap + "Fault",
                    new XElement("faultcode", "ServerFaultCode"),
                    new XElement("faultstring", fault.Message),
                    new XElement("detail", new XElement(V + (fault.Type + "Fault"), new XAttribute(Xsi + "type", fault.Type))));
            }

            var envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap), new XAttribute(XNamespace.Xmlns + "xsd", Xsd), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XElement(Soap + "Body", answer));
            var payload = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + envelope.ToString(SaveOptions.DisableFormatting));
            Write(stream, string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: {2}\r\n{3}\r\n",
                status, status == 200 ? "OK" : "Internal Server Error", payload.Length,
                setCookie == null ? string.Empty : "Set-Cookie: " + CookieName + "=\"" + setCookie + "\"; Path=/; HttpOnly\r\n"));
            stream.Write(payload, 0, payload.Length);
            stream.Flush();
            return true;
        }

        private static string ReadLine(Stream stream)
        {
            var sb = new StringBuilder();
            for (int b = stream.ReadByte(); b >= 0; b = stream.ReadByte())
            {
                if (b == '\n')
                    return sb.ToString().TrimEnd('\r');
                sb.Append((char)b);
            }
            return sb.Length == 0 ? null : sb.ToString();
        }

        private static void Write(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private sealed class VimFault : Exception
        {
            public VimFault(string type, string message) : base(message) { Type = type; }
            public string Type { get; private set; }
        }

        private sealed class Session
        {
            public string User;
            public int Version;
            public readonly List<KeyValuePair<string, XElement>> Filters = new List<KeyValuePair<string, XElement>>();
            /// <summary>Per filter, object and path: the value last reported by WaitForUpdates.</summary>
            public readonly Dictionary<string, Dictionary<string, string>> Reported = new Dictionary<string, Dictionary<string, string>>();
        }

        private object Dispatch(XElement request, ref string cookie, out string setCookie)
        {
            setCookie = null;
            var op = request.Name.LocalName;
            Func<string, XElement> arg = name => request.Element(V + name);
            lock (_sync)
            {
                // The ServiceContent here names only rootFolder, propertyCollector, about and
                // sessionManager, whereas a vSphere server's also names managers such as
                // searchIndex and taskManager.
                if (op == "RetrieveServiceContent")
                    return new XElement(V + "returnval",
                        Ref("rootFolder", Inventory.RootFolder.Ref), Ref("propertyCollector", new MoRef("PropertyCollector", "propertyCollector")),
                        new XElement(V + "about", Inventory.About.Select(kv => new XElement(V + kv.Key, kv.Value))),
                        Ref("sessionManager", new MoRef("SessionManager", "SessionManager")));

                if (op == "Login")
                {
                    if ((string)arg("userName") != Inventory.User || ((string)arg("password") ?? string.Empty) != Inventory.Password)
                        throw new VimFault("InvalidLogin", "Cannot complete login due to an incorrect user name or password.");
                    // The UserSession sent back carries only key and userName, while vSphere's
                    // also has fullName, loginTime and more.
                    setCookie = cookie = Guid.NewGuid().ToString();
                    _sessions[cookie] = new Session { User = Inventory.User };
                    return new XElement(V + "returnval", new XElement(V + "key", cookie), new XElement(V + "userName", Inventory.User));
                }

                Session session;
                if (cookie == null || !_sessions.TryGetValue(cookie, out session))
                    throw new VimFault("NotAuthenticated", "The session is not authenticated.");

                switch (op)
                {
                    case "Logout":
                        _sessions.Remove(cookie);
                        return null;
                    case "RetrieveProperties":
                        return request.Elements(V + "specSet").SelectMany(Contents).Select(c => new XElement(V + "returnval",
                            Ref("obj", c.Key.Ref), c.Value.Select(p => new XElement(V + "propSet", new XElement(V + "name", p.Key), Value("val", p.Value)))));
                    case "CreateFilter":
                        // CreateFilter ignores the partialUpdates argument that vSphere takes.
                        var filter = new MoRef("PropertyFilter", "session[" + cookie + "]filter-" + (session.Filters.Count + 1));
                        session.Filters.Add(new KeyValuePair<string, XElement>(filter.Value, arg("spec")));
                        return Ref("returnval", filter);
                    case "WaitForUpdates":
                        return WaitForUpdates(session, (string)arg("version"));
                    case "PowerOnVM_Task":
                        return StartTask(arg("_this"), "poweredOn", new[] { "poweredOff", "suspended" });
                    case "PowerOffVM_Task":
                        return StartTask(arg("_this"), "poweredOff", new[] { "poweredOn", "suspended" });
                    case "SuspendVM_Task":
                        return StartTask(arg("_this"), "suspended", new[] { "poweredOn" });
                    case "ResetVM_Task":
                        return StartTask(arg("_this"), "poweredOn", new[] { "poweredOn" });
                    case "CreateSnapshot_Task":
                        // The memory and quiesce arguments that vSphere's CreateSnapshot_Task
                        // takes are not read.
                        return StartTask(arg("_this"), null, new[] { "poweredOn", "poweredOff", "suspended" }, (string)arg("name"), (string)arg("description"));
                }
                // Every other operation gets a NotSupported fault, among them
                // DestroyPropertyFilter, CancelWaitForUpdates and RetrievePropertiesEx, which a
                // vSphere property collector answers.
                throw new VimFault("NotSupported", "The operation " + op + " is not supported by this server.");
            }
        }

        /// <summary>
        /// The objects a PropertyFilterSpec selects (its objectSet with the traversals of each
        /// selectSet), each with the properties its propSet asks for.
        /// </summary>
        private IEnumerable<KeyValuePair<ManagedObject, List<KeyValuePair<string, object>>>> Contents(XElement spec)
        {
            var named = spec.Descendants(V + "selectSet").Where(s => s.Element(V + "path") != null && s.Element(V + "name") != null)
                .GroupBy(s => (string)s.Element(V + "name")).ToDictionary(g => g.Key, g => g.First());
            var found = new List<ManagedObject>();
            var visited = new HashSet<string>();
            foreach (var objSpec in spec.Elements(V + "objectSet"))
            {
                var mo = Inventory.Get((string)objSpec.Element(V + "obj"));
                if (mo == null)
                    continue;
                if (!((bool?)objSpec.Element(V + "skip") ?? false) && !found.Contains(mo))
                    found.Add(mo);
                Traverse(mo, objSpec.Elements(V + "selectSet"), named, found, visited);
            }

            foreach (var mo in found)
            {
                var propSpecs = spec.Elements(V + "propSet").Where(p => Inventory.IsA(mo.Type, (string)p.Element(V + "type"))).ToList();
                if (propSpecs.Count == 0)
                    continue;
                var paths = propSpecs.Any(p => (bool?)p.Element(V + "all") ?? false)
                    ? mo.Props.Keys.ToList()
                    : propSpecs.SelectMany(p => p.Elements(V + "pathSet").Select(x => x.Value)).Distinct().ToList();
                // A pathSet entry the object lacks, misspelt or not, is dropped silently, where
                // vSphere answers an invalid property with an InvalidProperty fault.
                yield return new KeyValuePair<ManagedObject, List<KeyValuePair<string, object>>>(mo,
                    paths.Where(mo.Props.ContainsKey).Select(p => new KeyValuePair<string, object>(p, mo.Props[p])).ToList());
            }
        }

        private void Traverse(ManagedObject mo, IEnumerable<XElement> selectSet, Dictionary<string, XElement> named, List<ManagedObject> found, HashSet<string> visited)
        {
            foreach (var sel in selectSet)
            {
                var spec = sel.Element(V + "path") != null ? sel : null;
                if (spec == null)
                    named.TryGetValue((string)sel.Element(V + "name") ?? string.Empty, out spec);
                if (spec == null || !Inventory.IsA(mo.Type, (string)spec.Element(V + "type")) || !visited.Add(mo.Id + "|" + (string)spec.Element(V + "name") + "|" + (string)spec.Element(V + "path")))
                    continue;
                object value;
                if (!mo.Props.TryGetValue((string)spec.Element(V + "path"), out value))
                    continue;
                var children = value is MoRef ? new List<MoRef> { (MoRef)value } : value as List<MoRef> ?? new List<MoRef>();
                foreach (var child in children.Select(r => Inventory.Get(r.Value)).Where(c => c != null))
                {
                    if (!((bool?)spec.Element(V + "skip") ?? false) && !found.Contains(child))
                        found.Add(child);
                    Traverse(child, spec.Elements(V + "selectSet"), named, found, visited);
                }
            }
        }

        /// <summary>
        /// Reports what changed in the session's filters since the last report (everything when
        /// version is empty), waiting up to 30 seconds for a change.
        /// </summary>
        private XElement WaitForUpdates(Session session, string version)
        {
            // Only an empty version changes anything: any other value, old or current, continues
            // from what this session last reported, where vSphere reports the changes since the
            // version given. The 30-second return with no filterSet and the same version has no
            // counterpart in vSphere's WaitForUpdates, which waits for a change without such a
            // limit.
            if (string.IsNullOrEmpty(version))
                session.Reported.Clear();
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (true)
            {
                var filterSet = new List<XElement>();
                foreach (var filter in session.Filters)
                {
                    var objectSet = new List<XElement>();
                    foreach (var content in Contents(filter.Value))
                    {
                        var key = filter.Key + "|" + content.Key.Id;
                        Dictionary<string, string> reported;
                        var entered = !session.Reported.TryGetValue(key, out reported);
                        if (entered)
                            session.Reported[key] = reported = new Dictionary<string, string>();
                        var changes = new List<XElement>();
                        foreach (var prop in content.Value)
                        {
                            var val = Value("val", prop.Value);
                            string last;
                            if (reported.TryGetValue(prop.Key, out last) && last == val.ToString())
                                continue;
                            reported[prop.Key] = val.ToString();
                            changes.Add(new XElement(V + "changeSet", new XElement(V + "name", prop.Key), new XElement(V + "op", "assign"), val));
                        }
                        // Objects are only ever reported as enter or modify. One that drops out of
                        // a filter never yields a leave update, and a property that disappears
                        // never yields a remove change.
                        if (entered || changes.Count > 0)
                            objectSet.Add(new XElement(V + "objectSet", new XElement(V + "kind", entered ? "enter" : "modify"), Ref("obj", content.Key.Ref), changes));
                    }
                    if (objectSet.Count > 0)
                        filterSet.Add(new XElement(V + "filterSet", Ref("filter", new MoRef("PropertyFilter", filter.Key)), objectSet));
                }

                var remaining = deadline - DateTime.UtcNow;
                if (filterSet.Count > 0 || remaining <= TimeSpan.Zero)
                    return new XElement(V + "returnval", new XElement(V + "version", filterSet.Count > 0 ? ++session.Version : session.Version), filterSet);
                Monitor.Wait(_sync, remaining);
            }
        }

        /// <summary>
        /// Starts a task on a VM that moves it to target (or, for a snapshot, records the snapshot)
        /// when it is in one of the allowed states; the task runs for a moment, then ends in
        /// success or error.
        /// </summary>
        private XElement StartTask(XElement vmRef, string target, string[] allowed, string snapshotName = null, string snapshotDescription = null)
        {
            var vm = Inventory.Get((string)vmRef);
            if (vm == null || vm.Type != "VirtualMachine")
                throw new VimFault("ManagedObjectNotFound", "The object has already been deleted or has not been completely created");
            // The task carries only info.entity, info.state and info.error. vSphere's TaskInfo
            // also has key, result and more, and for CreateSnapshot_Task vSphere puts the new
            // snapshot's reference in info.result, which stays unset here.
            var task = Inventory.Add("Task", "task-", null);
            task.Props["info.entity"] = vm.Ref;
            task.Props["info.state"] = new EnumValue("TaskInfoState", "running");

            ThreadPool.QueueUserWorkItem(x =>
            {
                Thread.Sleep(50);
                lock (_sync)
                {
                    var state = ((EnumValue)vm.Props["runtime.powerState"]).Value;
                    if (!allowed.Contains(state))
                    {
                        task.Props["info.error"] = new FaultValue("InvalidPowerState", "The attempted operation cannot be performed in the current state ("
                            + (state == "poweredOn" ? "Powered on" : state == "poweredOff" ? "Powered off" : "Suspended") + ").");
                        task.Props["info.state"] = new EnumValue("TaskInfoState", "error");
                    }
                    else
                    {
                        if (target != null)
                            vm.Props["runtime.powerState"] = new EnumValue("VirtualMachinePowerState", target);
                        else
                        {
                            var snapshot = Inventory.Add("VirtualMachineSnapshot", "snapshot-", snapshotName);
                            snapshot.Props["description"] = snapshotDescription ?? string.Empty;
                            snapshot.Props["vm"] = vm.Ref;
                            // Only snapshot.currentSnapshot is set. The rootSnapshotList and
                            // rootSnapshot that a vSphere VM also shows stay unset, so each new
                            // snapshot just replaces the current one with no parent link.
                            vm.Props["snapshot.currentSnapshot"] = snapshot.Ref;
                        }
                        task.Props["info.state"] = new EnumValue("TaskInfoState", "success");
                    }
                    Monitor.PulseAll(_sync);
                }
            });
            return Ref("returnval", task.Ref);
        }

        /// <summary>
        /// A self-signed RSA/SHA-256 certificate for the host name, with its private key, encoded
        /// by hand because neither CertificateRequest nor a certificate tool can be counted on.
        /// </summary>
        private static X509Certificate2 SelfSignedCertificate(string host)
        {
            // Mono's TLS cannot take a private key one of whose parameters starts with a zero byte.
            RSACryptoServiceProvider rsa;
            RSAParameters key;
            do
            {
                rsa = new RSACryptoServiceProvider(2048);
                key = rsa.ExportParameters(true);
            }
            while (new[] { key.D, key.P, key.Q, key.DP, key.DQ, key.InverseQ }.Any(p => p[0] == 0));
            Func<string, byte[]> oid = hex => Der(0x06, Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray());
            var sha256Rsa = Der(0x30, oid("2A864886F70D01010B"), new byte[] { 5, 0 });
            var name = Der(0x30, Der(0x31, Der(0x30, oid("550403"), Der(0x0C, Encoding.UTF8.GetBytes(host)))));
            Func<DateTime, byte[]> time = t => Der(0x17, Encoding.ASCII.GetBytes(t.ToUniversalTime().ToString("yyMMddHHmmss") + "Z"));
            var tbs = Der(0x30,
                Der(0xA0, Integer(new byte[] { 2 })),
                Integer(BitConverter.GetBytes(DateTime.UtcNow.Ticks).Reverse().ToArray()),
                sha256Rsa, name,
                Der(0x30, time(DateTime.Now.AddDays(-1)), time(DateTime.Now.AddYears(1))),
                name,
                Der(0x30, Der(0x30, oid("2A864886F70D010101"), new byte[] { 5, 0 }),
                    Der(0x03, new byte[] { 0 }, Der(0x30, Integer(key.Modulus), Integer(key.Exponent)))));
            var signature = rsa.SignData(tbs, CryptoConfig.MapNameToOID("SHA256"));
            return new X509Certificate2(Der(0x30, tbs, sha256Rsa, Der(0x03, new byte[] { 0 }, signature))).CopyWithPrivateKey(rsa);
        }

        private static byte[] Integer(byte[] bigEndian)
        {
            var value = bigEndian.SkipWhile(b => b == 0).DefaultIfEmpty().ToArray();
            return Der(0x02, value[0] >= 0x80 ? new byte[] { 0 } : new byte[0], value);
        }

        private static byte[] Der(byte tag, params byte[][] parts)
        {
            var content = parts.SelectMany(p => p).ToArray();
            var length = content.Length < 0x80 ? new[] { (byte)content.Length }
                : new byte[] { 0x82, (byte)(content.Length >> 8), (byte)content.Length };
            return new[] { tag }.Concat(length).Concat(content).ToArray();
        }

        private static XElement Ref(string name, MoRef mor)
        {
            return new XElement(V + name, new XAttribute("type", mor.Type), mor.Value);
        }

        private static XElement Value(string name, object value)
        {
            var mor = value as MoRef;
            if (mor != null)
            {
                var element = Ref(name, mor);
                element.Add(new XAttribute(Xsi + "type", "ManagedObjectReference"));
                return element;
            }
            var list = value as List<MoRef>;
            if (list != null)
                return new XElement(V + name, new XAttribute(Xsi + "type", "ArrayOfManagedObjectReference"), list.Select(m => Value("ManagedObjectReference", m)));
            var enumValue = value as EnumValue;
            if (enumValue != null)
                return new XElement(V + name, new XAttribute(Xsi + "type", enumValue.Type), enumValue.Value);
            var fault = value as FaultValue;
            if (fault != null)
                return new XElement(V + name, new XAttribute(Xsi + "type", "LocalizedMethodFault"),
                    new XElement(V + "fault", new XAttribute(Xsi + "type", fault.Type)), new XElement(V + "localizedMessage", fault.Message));
            if (value is bool)
                return new XElement(V + name, new XAttribute(Xsi + "type", "xsd:boolean"), (bool)value ? "true" : "false");
            return new XElement(V + name, new XAttribute(Xsi + "type", "xsd:string"), value);
        }
    }
}
