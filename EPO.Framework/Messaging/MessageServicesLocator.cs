/*
 * Discovers message services over UDP. The constructor opens a socket on a port the system picks
 * and starts a background thread that reads answers on that socket. SendRequest sends the locate
 * text, encrypted when there is a key, to the configured address and port. Each answer is decoded
 * and split into a device name and a connection string, which are then passed to OnServiceLocated.
 * Dispose closes the socket, which ends the receiving thread. Encode and Decode are public and
 * also frame payloads for ObjectFrames.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EPO.Framework.Messaging.Encryption;
using EPO.Framework.Objects;

namespace EPO.Framework.Messaging
{
    /// <summary>
    /// Where to look for message services: the (multicast) address and port their locate
    /// responders listen on, and the network key they use.
    /// </summary>
    public class MessageServicesLocatorSettings
    {
        /// <summary>
        /// Parameterless, so XmlBuilder can create the settings through its non-public constructor
        /// lookup and then set the [Field] members that appear in the XML.
        /// </summary>
        private MessageServicesLocatorSettings()
        {
        }

        public MessageServicesLocatorSettings(int port)
        {
            Port = port;
        }

        [Field]
        public int Port { get; set; }

        /// <summary>
        /// The initializer also runs when the settings are built from XML, and the builder only
        /// sets members whose element is present, so a missing MulticastAddress element keeps the
        /// default.
        /// </summary>
        [Field]
        public string MulticastAddress { get; set; } = MessageServicesLocator.DefaultMulticastAddress;

        /// <summary>
        /// The key as text ("none" or hex); not set means this machine's network key.
        /// </summary>
        [Field]
        public string EncryptionKey { get; set; }

        /// <summary>
        /// A null text gives the default key; any other text goes through StringToKey. Setting
        /// bytes stores their text form, so every read parses the text again.
        /// </summary>
        public byte[] EncryptionKeyAsBytes
        {
            get { return EncryptionKey == null ? Encryption.Configuration.DefaultEncryptionKey : Encryption.Configuration.StringToKey(EncryptionKey); }
            set { EncryptionKey = Encryption.Configuration.KeyToString(value); }
        }
    }

    /// <summary>
    /// Finds message services: <see cref="SendRequest"/> sends a locate request to the settings'
    /// address; each service answering with "device name\nconnection string" is reported to
    /// <see cref="OnServiceLocated"/> (on a background thread).
    /// </summary>
    public class MessageServicesLocator : IDisposable
    {
        public const string DefaultMulticastAddress = "239.255.74.72";
        public const string LocateRequest = "EPO-LOCATE-MESSAGE-SERVICES";

        private readonly MessageServicesLocatorSettings settings;
        private readonly Encryptor encryptor;
        /// <summary>
        /// One socket both sends requests and receives answers, so answers sent back to the
        /// request's source port reach the receiver thread.
        /// </summary>
        private readonly UdpClient udp = new UdpClient(0);
        private readonly Thread receiver;

        public MessageServicesLocator(MessageServicesLocatorSettings settings)
        {
            this.settings = settings;
            // The request and every answer pass through this encryptor. An answer made under
            // another key fails to decode and is only logged.
            encryptor = Encryption.Configuration.GetEncryptor(settings.EncryptionKeyAsBytes, null);
            // Receiving starts here, before any request can be sent, so no answer is missed. A
            // background thread does not keep the process alive.
            receiver = new Thread(Receive);
            receiver.IsBackground = true;
            receiver.Start();
        }

        public static byte[] Encode(string text, Encryptor encryptor)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            return encryptor == null ? data : encryptor.Encrypt(data);
        }

        public static string Decode(byte[] data, Encryptor encryptor)
        {
            return Encoding.UTF8.GetString(encryptor == null ? data : encryptor.Decrypt(data));
        }

        public void SendRequest()
        {
            byte[] request = Encode(LocateRequest, encryptor);
            // IPAddress.Parse throws on malformed address text. Answers arrive later on the
            // receiver thread, not in this call.
            udp.Send(request, request.Length, new IPEndPoint(IPAddress.Parse(settings.MulticastAddress), settings.Port));
        }

        private void Receive()
        {
            for (;;)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] data;
                try
                {
                    data = udp.Receive(ref from);
                }
                catch (Exception)
                {
                    return; // closed
                }
                try
                {
                    string[] parts = Decode(data, encryptor).Split('\n');
                    OnServiceLocated(from.Address, parts[0], parts[1]);
                }
                catch (Exception e)
                {
                    EPOApp.LogD("Unreadable locate answer from {0}: {1}", from, e.Message);
                }
            }
        }

        /// <summary>
        /// Runs on the receiver thread, once for each readable answer. The base only logs, so
        /// override it to collect the services.
        /// </summary>
        protected virtual void OnServiceLocated(IPAddress address, string deviceName, string connectionString)
        {
            EPOApp.LogD("Located {0} [{1}]: {2}", deviceName, address, connectionString);
        }

        public void Dispose()
        {
            // Closing the socket makes the blocked Receive throw, which ends the receiver loop.
            udp.Close();
        }
    }
}
