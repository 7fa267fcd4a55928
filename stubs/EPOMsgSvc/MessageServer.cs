// Stand-in for the EPO message service (EPOMsgSvc), which is not in the code base. It keeps the
// messages it is sent in memory, in postboxes, and answers the framework's message clients
// (EPO.Framework.Messaging.Clients) and locate requests. It does not route between devices: a
// sent message goes straight into the postbox its route ends in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EPO.Framework;
using EPO.Framework.Console;
using EPO.Framework.Messaging;
using EPO.Framework.Messaging.Clients;
using EPO.Framework.Messaging.Encryption;
using EPO.Framework.Net;

namespace EPOMsgSvc
{
    public sealed class MessageServer : IDisposable
    {
        private readonly SortedDictionary<string, List<string>> postBoxes = new SortedDictionary<string, List<string>>(StringComparer.Ordinal);
        private readonly Dictionary<string, string> resolves = new Dictionary<string, string>();
        private readonly List<string> debugLines = new List<string>();
        private readonly TcpListener listener;
        private readonly UdpClient locateResponder;
        private readonly Encryptor encryptor;

        /// <summary>
        /// Serves message clients on the TCP end point and locate requests on the UDP one.
        /// </summary>
        public MessageServer(IPEndPoint endPoint, IPEndPoint locateEndPoint, byte[] key)
        {
            encryptor = Configuration.GetEncryptor(key, null);
            listener = new TcpListener(endPoint);
            listener.Start();
            locateResponder = new UdpClient(locateEndPoint);
            Start(Accept);
            Start(AnswerLocates);
        }

        /// <summary>
        /// The postboxes and the messages (XML) they hold.
        /// </summary>
        public SortedDictionary<string, List<string>> PostBoxes
        {
            get { return postBoxes; }
        }

        private static void Start(ThreadStart work)
        {
            Thread thread = new Thread(work);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Debug(string format, params object[] args)
        {
            lock (debugLines)
            {
                debugLines.Add(string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss} ", DateTime.Now) + string.Format(format, args));
            }
        }

        private void AnswerLocates()
        {
            string connection = "bin://" + listener.LocalEndpoint;
            try
            {
                for (;;)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data = locateResponder.Receive(ref from);
                    try
                    {
                        if (MessageServicesLocator.Decode(data, encryptor) == MessageServicesLocator.LocateRequest)
                        {
                            byte[] answer = MessageServicesLocator.Encode(EPOApp.DeviceName + "\n" + connection, encryptor);
                            locateResponder.Send(answer, answer.Length, from);
                            Debug("Locate request from {0} answered", from);
                        }
                    }
                    catch (System.Security.Cryptography.CryptographicException)
                    {
                        Debug("Locate request from {0} with another key", from);
                    }
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
        }

        private void Accept()
        {
            try
            {
                for (;;)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Start(() => Serve(client));
                }
            }
            catch (SocketException)
            {
                // stopped
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    ClientRequest request = ObjectFrames.Read<ClientRequest>(stream, encryptor);
                    ClientResponse response = new ClientResponse();
                    try
                    {
                        Handle(request, response, client.Client);
                    }
                    catch (Exception e)
                    {
                        response.Error = e.Message;
                    }
                    Debug("{0} {1} from {2}{3}", request.Command, request.PostBox, client.Client.RemoteEndPoint, response.Error == null ? "" : ": " + response.Error);
                    ObjectFrames.Write(stream, "response", response, encryptor);
                }
                catch (Exception e)
                {
                    Debug("Connection from {0} failed: {1}", client.Client.RemoteEndPoint, e.Message);
                }
            }
        }

        private List<string> PostBox(string name)
        {
            if (name.StartsWith("Resolve/") && resolves.ContainsKey(name.Substring(8)))
            {
                name = resolves[name.Substring(8)];
            }
            PostBoxName.ThrowIfNotValid(name);
            List<string> box;
            if (!postBoxes.TryGetValue(name, out box))
            {
                box = postBoxes[name] = new List<string>();
            }
            return box;
        }

        private void Handle(ClientRequest request, ClientResponse response, Socket socket)
        {
            lock (postBoxes)
            {
                switch (request.Command)
                {
                    case "List":
                        List<PostBoxListResult> list = new List<PostBoxListResult>();
                        foreach (KeyValuePair<string, List<string>> pb in postBoxes)
                        {
                            list.Add(new PostBoxListResult { Name = pb.Key, Count = pb.Value.Count });
                        }
                        response.PostBoxes = list.ToArray();
                        break;
                    case "Extract":
                        List<string> box = PostBox(request.PostBox);
                        response.Messages = box.Count == 0 ? new string[0] : new string[] { box[0] };
                        if (box.Count > 0)
                        {
                            box.RemoveAt(0);
                        }
                        break;
                    case "Flush":
                        PostBox(request.PostBox).Clear();
                        break;
                    case "Store":
                        PostBox(request.PostBox).AddRange(request.Messages);
                        break;
                    case "Send":
                        foreach (string message in request.Messages)
                        {
                            PostBox(new Message(message).To.PostBox ?? "Undeliverable").Add(message);
                        }
                        break;
                    case "RegisterResolve":
                        PostBoxName.ThrowIfNotValid(request.PostBox);
                        resolves[request.Argument] = request.PostBox;
                        break;
                    case "Info":
                        response.Info = new ServerInfo
                        {
                            DeviceName = EPOApp.DeviceName,
                            Version = typeof(MessageServer).Assembly.GetName().Version.ToString(),
                            UtcServerTime = DateTime.UtcNow,
                            QuerySource = socket.RemoteEndPoint.ToString(),
                            QueryDestination = socket.LocalEndPoint.ToString(),
                            AvailableRoutes = new ServerRouteInfo[0],
                            UnavailableRoutes = new ServerRouteInfo[0],
                            ReachableDevices = new string[0],
                            ReachableByDevices = new string[0]
                        };
                        break;
                    case "Debug":
                        lock (debugLines)
                        {
                            int nr = int.Parse(request.Argument, CultureInfo.InvariantCulture);
                            int first = nr <= 0 ? 0 : Math.Max(0, debugLines.Count - nr);
                            StringBuilder html = new StringBuilder();
                            for (int i = first; i < debugLines.Count; i++)
                            {
                                html.AppendLine(OutputToHtmlRedirector.ToHtml(debugLines[i]));
                            }
                            response.Messages = new string[] { html.ToString() };
                        }
                        break;
                    default:
                        throw new ApplicationException("Unknown command " + request.Command);
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
            locateResponder.Close();
        }
    }
}
