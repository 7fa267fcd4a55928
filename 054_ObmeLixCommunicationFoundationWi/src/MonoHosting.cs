using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.WindowsService
{
    /// <summary>
    /// What Windows' WCF does for the hosts and Mono's does not; on Windows nothing changes.
    /// Port sharing: Windows lets the four hosts listen on one net.tcp port, Mono opens a listener
    /// per host. Off Windows each net.tcp endpoint listens on a free loopback port instead, and one
    /// listener on the shared port hands every connection to the endpoint that its net.tcp preamble
    /// names (the via record). Faults: a FaultException that an operation throws (the error codes
    /// of ReportError) reaches the client as it is on Windows; Mono's dispatcher replaces it with an
    /// "InternalServiceFault" unless an error handler provides it.
    /// </summary>
    class MonoHosting : IServiceBehavior, IErrorHandler
    {
        /// <summary>Shared port -> endpoint path -> loopback port of that endpoint.</summary>
        private static readonly Dictionary<int, Dictionary<string, int>> routes = new Dictionary<int, Dictionary<string, int>>();

        public static void Prepare(ServiceHost host)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return;
            }
            host.Description.Behaviors.Add(new MonoHosting());
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            {
                Uri address = endpoint.Address.Uri;
                if (address.Scheme != Uri.UriSchemeNetTcp)
                {
                    continue;
                }
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                endpoint.ListenUri = new Uri(string.Format("net.tcp://127.0.0.1:{0}{1}", port, address.AbsolutePath));
                lock (routes)
                {
                    if (!routes.ContainsKey(address.Port))
                    {
                        routes[address.Port] = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                        TcpListener listener = new TcpListener(IPAddress.Any, address.Port);
                        listener.Start();
                        new Thread(() => Accept(listener, address.Port)) { IsBackground = true }.Start();
                    }
                    routes[address.Port][address.AbsolutePath] = port;
                }
            }
        }

        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase host)
        {
            foreach (ChannelDispatcher dispatcher in host.ChannelDispatchers)
            {
                dispatcher.ErrorHandlers.Add(this);
            }
        }

        public void AddBindingParameters(ServiceDescription description, ServiceHostBase host, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters)
        {
        }

        public void Validate(ServiceDescription description, ServiceHostBase host)
        {
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            FaultException faultException = error as FaultException;
            if (faultException != null && !faultException.GetType().IsGenericType)
            {
                fault = Message.CreateMessage(version, faultException.CreateMessageFault(), faultException.Action);
            }
        }

        public bool HandleError(Exception error)
        {
            return false;
        }

        private static void Accept(TcpListener listener, int port)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Forward(client, port)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// The preamble starts with the version record (0, major, minor), the mode record (1, mode)
        /// and the via record (2, the length in 7-bit groups, the UTF-8 address); these bytes are
        /// passed on unchanged.
        /// </summary>
        private static void Forward(TcpClient client, int port)
        {
            TcpClient target = null;
            try
            {
                NetworkStream stream = client.GetStream();
                MemoryStream preamble = new MemoryStream();
                for (int i = 0; i < 6; i++)
                {
                    preamble.WriteByte(ReadByte(stream));
                }
                int length = 0;
                for (int shift = 0, b = 0x80; (b & 0x80) != 0; shift += 7)
                {
                    b = ReadByte(stream);
                    preamble.WriteByte((byte)b);
                    length |= (b & 0x7f) << shift;
                }
                byte[] via = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    via[i] = ReadByte(stream);
                }
                preamble.Write(via, 0, length);

                int endpointPort;
                lock (routes)
                {
                    if (!routes[port].TryGetValue(new Uri(Encoding.UTF8.GetString(via)).AbsolutePath, out endpointPort))
                    {
                        throw new EndpointNotFoundException(Encoding.UTF8.GetString(via));
                    }
                }
                target = new TcpClient("127.0.0.1", endpointPort);
                NetworkStream targetStream = target.GetStream();
                preamble.WriteTo(targetStream);
                Task.WaitAny(stream.CopyToAsync(targetStream), targetStream.CopyToAsync(stream));
            }
            catch (Exception e)
            {
                ASTrace.TraceError("MonoHosting", e, "A connection to port {0} was not passed on.", port);
            }
            finally
            {
                client.Close();
                if (target != null)
                {
                    target.Close();
                }
            }
        }

        private static byte ReadByte(Stream stream)
        {
            int b = stream.ReadByte();
            if (b < 0)
            {
                throw new EndOfStreamException();
            }
            return (byte)b;
        }
    }
}
