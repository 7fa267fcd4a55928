/*
 * Parses connection strings into host, port and source port. Also writes objects to a stream as
 * length-prefixed frames of XML, encrypted when there is an encryptor, and reads them back with
 * XmlBuilder. A frame only round-trips when Write and Read use the same key and a compatible type.
 */
using System;
using System.Globalization;
using System.IO;
using EPO.Framework.Messaging;
using EPO.Framework.Messaging.Encryption;
using EPO.Framework.Objects;

namespace EPO.Framework.Net
{
    /// <summary>
    /// The address in a connection string "[bin://]server[:port[#sourceport]]".
    /// </summary>
    public class ServiceAddress
    {
        public const int DefaultPort = 7471;

        public string Host { get; private set; }

        public int Port { get; private set; }

        /// <summary>
        /// The local port to connect from; 0 for any.
        /// </summary>
        public int SourcePort { get; private set; }

        public static ServiceAddress Parse(string connectionString)
        {
            string text = connectionString.Trim();
            if (text.StartsWith("bin://", StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(6);
            }
            ServiceAddress address = new ServiceAddress { Port = DefaultPort };
            // The '#' part is cut off first, so the colon search below only sees host and port.
            int hash = text.IndexOf('#');
            if (hash >= 0)
            {
                address.SourcePort = int.Parse(text.Substring(hash + 1), CultureInfo.InvariantCulture);
                text = text.Substring(0, hash);
            }
            int colon = text.IndexOf(':');
            if (colon >= 0)
            {
                address.Port = int.Parse(text.Substring(colon + 1), CultureInfo.InvariantCulture);
                text = text.Substring(0, colon);
            }
            // A string with no host, such as ":8000", is rejected.
            if (text.Length == 0)
            {
                throw new ApplicationException(string.Format("No server in connection string '{0}'", connectionString));
            }
            address.Host = text;
            return address;
        }
    }

    /// <summary>
    /// Objects over a stream: each one exported as XML (see XmlExporter), encrypted when there is
    /// an encryptor, and sent as its length (4 bytes) followed by the bytes.
    /// </summary>
    public static class ObjectFrames
    {
        public static void Write(Stream stream, string rootName, object value, Encryptor encryptor)
        {
            byte[] data = MessageServicesLocator.Encode(XmlExporter.ExportToXmlString(rootName, value), encryptor);
            BinaryWriter writer = new BinaryWriter(stream);
            // BinaryWriter writes the Int32 length as four little-endian bytes, followed by the
            // payload.
            writer.Write(data.Length);
            writer.Write(data);
            // The writer is flushed but not disposed, so the stream stays open for further frames.
            writer.Flush();
        }

        public static T Read<T>(Stream stream, Encryptor encryptor)
        {
            BinaryReader reader = new BinaryReader(stream);
            int length = reader.ReadInt32();
            byte[] data = reader.ReadBytes(length);
            // ReadBytes returns fewer bytes when the stream ends early. A short read therefore
            // becomes EndOfStreamException instead of a truncated decode.
            if (data.Length != length)
            {
                throw new EndOfStreamException();
            }
            // The root's type attribute, when present, overrides T, and the cast throws if the
            // built object is not a T.
            return (T)XmlBuilder.BuildFromXmlString(typeof(T), MessageServicesLocator.Decode(data, encryptor));
        }
    }
}
