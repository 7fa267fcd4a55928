using System;
using System.Net;
using System.Net.Sockets;
using EPO.Framework.Messaging.Encryption;
using EPO.Framework.Net;
using EPO.Framework.Objects;

namespace EPO.Framework.Messaging.Clients
{
    /// <summary>
    /// A request to a message service: the command, the postbox it is about, an argument and the
    /// messages (as XML) it carries.
    /// </summary>
    public class ClientRequest
    {
        [Field]
        public string Command { get; set; }

        [Field]
        public string PostBox { get; set; }

        [Field]
        public string Argument { get; set; }

        [Field]
        public string[] Messages { get; set; }
    }

    /// <summary>
    /// A message service's answer; Error is set when the request failed.
    /// </summary>
    public class ClientResponse
    {
        [Field]
        public string Error { get; set; }

        [Field]
        public string[] Messages { get; set; }

        [Field]
        public PostBoxListResult[] PostBoxes { get; set; }

        [Field]
        public ServerInfo Info { get; set; }
    }

    /// <summary>
    /// A connection to a message service.
    /// </summary>
    public interface IClient
    {
        ClientResponse Call(ClientRequest request);

        ServerInfo GetInfo();

        /// <summary>
        /// This side's address of the last connection, or null.
        /// </summary>
        string LocalSource { get; }

        /// <summary>
        /// The service's address of the last connection, or null.
        /// </summary>
        string RemoteSource { get; }
    }

    public static class ClientProviders
    {
        /// <summary>
        /// A client for the connection string ("[bin://]server[:port[#sourceport]]"); it connects
        /// when it is first used.
        /// </summary>
        public static IClient ConnectTo(string connectionString, byte[] encryptionKey)
        {
            return new BinaryClient(ServiceAddress.Parse(connectionString), encryptionKey);
        }
    }

    /// <summary>
    /// Speaks to a message service over TCP, one connection per request (see ObjectFrames).
    /// </summary>
    public class BinaryClient : IClient
    {
        private readonly ServiceAddress address;
        private readonly Encryptor encryptor;

        public BinaryClient(ServiceAddress address, byte[] encryptionKey)
        {
            this.address = address;
            encryptor = Encryption.Configuration.GetEncryptor(encryptionKey, null);
        }

        public string LocalSource { get; private set; }

        public string RemoteSource { get; private set; }

        public ClientResponse Call(ClientRequest request)
        {
            using (TcpClient tcp = address.SourcePort == 0 ? new TcpClient() : new TcpClient(new IPEndPoint(IPAddress.Any, address.SourcePort)))
            {
                tcp.Connect(address.Host, address.Port);
                LocalSource = tcp.Client.LocalEndPoint.ToString();
                RemoteSource = tcp.Client.RemoteEndPoint.ToString();
                NetworkStream stream = tcp.GetStream();
                ObjectFrames.Write(stream, "request", request, encryptor);
                ClientResponse response = ObjectFrames.Read<ClientResponse>(stream, encryptor);
                if (response.Error != null)
                {
                    throw new ApplicationException(response.Error);
                }
                return response;
            }
        }

        public ServerInfo GetInfo()
        {
            ServerInfo info = Call(new ClientRequest { Command = "Info" }).Info;
            if (info != null)
            {
                info.UtcLocalTime = DateTime.UtcNow;
            }
            return info;
        }
    }
}
