using System;
using System.Linq;
using System.Text;
using System.IO;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    /// <summary>
    /// Writes numbers with the most significant byte first, whatever the machine byte order.
    /// </summary>
    public class BigEndianBinaryWriter
    {
        private BinaryWriter _writer;

        public BigEndianBinaryWriter(Stream output)
        {
            _writer = new BinaryWriter(output);
        }

        public BigEndianBinaryWriter(BinaryWriter outBW)
        {
            _writer = outBW;
        }

        /// <summary>
        /// The bytes are written exactly as given.
        /// </summary>
        public void WriteBytes(byte[] value)
        {
            _writer.Write(value);
        }

        /// <summary>
        /// BitConverter uses the machine order, which is little-endian on the .NET Framework's
        /// usual platforms. Reversing gives big-endian: 1L becomes 00 00 00 00 00 00 00 01.
        /// </summary>
        public void WriteInt64(Int64 value)
        {
            // this writer treat everything as little-endian.
            // thus, we need to reverse everything when writing to stream.
            byte[] bits = BitConverter.GetBytes(value);

            // reverse
            Array.Reverse(bits);

            _writer.Write(bits);
        }

        public void WriteInt32(Int32 value)
        {
            // this writer treat everything as little-endian.
            // thus, we need to reverse everything when writing to stream.
            byte[] bits = BitConverter.GetBytes(value);

            // reverse
            Array.Reverse(bits);

            _writer.Write(bits);
        }

        public void WriteInt16(Int16 value)
        {
            // this writer treat everything as little-endian.
            // thus, we need to reverse everything when writing to stream.
            byte[] bits = BitConverter.GetBytes(value);

            // reverse
            Array.Reverse(bits);

            _writer.Write(bits);
        }

        /// <summary>
        /// The same reversal applies to the 8-byte IEEE 754 form.
        /// </summary>
        public void WriteDouble(double value)
        {
            byte[] bits = BitConverter.GetBytes(value);

            // reverse
            Array.Reverse(bits);

            _writer.Write(bits);
        }

        public void WriteSingle(float value)
        {
            byte[] bits = BitConverter.GetBytes(value);

            // reverse
            Array.Reverse(bits);

            _writer.Write(bits);
        }

        /// <summary>
        /// A bool converts to a single byte, so reversing leaves it unchanged.
        /// </summary>
        public void WriteBoolean(bool value)
        {
            // this writer treat everything as little-endian.
            // thus, we need to reverse everything when writing to stream.
            byte[] bits = BitConverter.GetBytes(value);

            // reverse
            Array.Reverse(bits);

            _writer.Write(bits);
        }

        public void WriteByte(byte value)
        {
            _writer.Write(value);
        }
    }
}
