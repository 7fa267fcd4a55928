/*
 * Receives syslog messages over UDP and hands them to the collector. SyslogCollectorSettings holds
 * one SyslogListenerConfig per listener, and each config builds a UdpSyslogListener for its
 * address and port. The collector sets the shared SyslogMessageList and then calls StartListening.
 * A background task then receives each datagram, decodes it as UTF-8, parses it into a
 * SyslogMessage and adds it to that queue. Cancelling the token or calling StopListening closes
 * the socket, and that ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using EPO.Framework.EventService.Syslog.Listeners;
using EPO.Framework.Objects;

namespace EPO.Framework.EventService.Syslog.Listeners
{
    /// <summary>
    /// Receives syslog messages and adds them to the collector's queue.
    /// </summary>
    public interface ISyslogMessageListener
    {
        BlockingCollection<SyslogMessage> SyslogMessageList { set; }

        Task StartListening(CancellationToken token);

        void StopListening();
    }

    /// <summary>
    /// Receives syslog datagrams (UDP), one message each.
    /// </summary>
    public class UdpSyslogListener : ISyslogMessageListener
    {
        private readonly IPEndPoint endPoint;
        private UdpClient udp;

        public UdpSyslogListener(IPEndPoint endPoint)
        {
            this.endPoint = endPoint;
        }

        /// <summary>
        /// Set this before StartListening, because the receive loop adds every parsed message to
        /// it.
        /// </summary>
        public BlockingCollection<SyslogMessage> SyslogMessageList { private get; set; }

        public Task StartListening(CancellationToken token)
        {
            // The socket is bound here, so a port already in use makes StartListening itself throw
            // before any task starts.
            udp = new UdpClient(endPoint);
            // Cancelling the token closes the socket, which makes the blocking Receive throw and
            // end the loop.
            token.Register(StopListening);
            return Task.Run(() =>
            {
                // An exception ends the loop quietly only after cancellation. Any other exception
                // faults the returned task.
                try
                {
                    for (;;)
                    {
                        IPEndPoint from = null;
                        // Each datagram is taken as exactly one message. The sender's endpoint is
                        // filled in but not used.
                        byte[] data = udp.Receive(ref from);
                        SyslogMessageList.Add(SyslogMessage.Parse(Encoding.UTF8.GetString(data)));
                    }
                }
                catch (Exception) when (token.IsCancellationRequested)
                {
                    // closed by StopListening
                }
            });
        }

        public void StopListening()
        {
            // The socket is null if StartListening was never called.
            if (udp != null)
            {
                udp.Close();
            }
        }
    }
}

namespace EPO.Framework.EventService.Syslog.Settings
{
    /// <summary>
    /// A syslog listener: the address and UDP port it listens on.
    /// </summary>
    public class SyslogListenerConfig
    {
        [Field]
        public string Address { get; set; } = "0.0.0.0";

        [Field]
        public int Port { get; set; } = 514;

        public ISyslogMessageListener GetListener()
        {
            return new UdpSyslogListener(new IPEndPoint(IPAddress.Parse(Address), Port));
        }
    }

    /// <summary>
    /// The syslog collector's settings: its listeners and its filter rules.
    /// </summary>
    public class SyslogCollectorSettings
    {
        [Field]
        public SyslogListenerConfig[] SyslogMessageListenerConfigs { get; set; } = new SyslogListenerConfig[0];

        [Field]
        public SyslogFilterConfig SyslogFilterConfig { get; set; } = new SyslogFilterConfig();
    }
}
