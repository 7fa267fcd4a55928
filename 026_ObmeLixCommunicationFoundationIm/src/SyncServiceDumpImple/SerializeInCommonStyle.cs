/*
 * Encodes one row of values as a byte array: a 16-bit marker, a 32-bit field count, then each
 * field as a one-byte type tag followed by its payload, written through BigEndianBinaryWriter. Any
 * exception is traced and turned into a null result, so callers must check for null.
 */
using System;
using System.IO;
using System.Text;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    class SerializeInCommonStyle : SyncDataSerializerBase
    {
        /// <summary>
        /// Epoch for DateTime fields, which are stored as whole milliseconds since this instant.
        /// </summary>
        public static readonly DateTime DATE_BASE = new DateTime( 1970, 1, 1, 0, 0, 0);
        public const short FILE_FLAG = -21267;

        public override byte[] SerializeToStream(object[] dataArray)
        {
            try
            {
                return SerializeRow(dataArray);
            }
            catch (Exception ex)
            {
                ASTrace.TraceInformation("SerializeInCommonStyle", "Error Msg {0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Throws on a null row; the public wrapper catches that and returns null.
        /// </summary>
        private byte[] SerializeRow(object[] row)
        {
            if ( row == null )
            {
                throw new ArgumentNullException("Null object array.");
            }

            MemoryStream retStream = new MemoryStream();
            BigEndianBinaryWriter writer = new BigEndianBinaryWriter(retStream);
            writer.WriteInt16(FILE_FLAG);
            writer.WriteInt32(row.Length);

            foreach (object var in row)
            {
                WriteFieldData(writer, var);
            }
            return retStream.GetBuffer();
        }

        /// <summary>
        /// Tags written: 0 for null or DBNull, 1 or 9 for strings and Guids, 2 DateTime, 3 long, 4
        /// int, short or byte (widened to Int32), 5 byte arrays with a length prefix, 6 double, 7
        /// bool, 8 float. Any other type is written as tag 255 with no payload.
        /// </summary>
        private void WriteFieldData(BigEndianBinaryWriter writer, object data)
        {
            if( data == null )
            {
                writer.WriteByte(0);
                return;
            }

            byte type;
            string data_str;
            byte[] buf;

            if( data is string || data is Guid )
            {
                type = 1;
                data_str = data.ToString();
                buf = Encoding.UTF8.GetBytes(data_str);
                // A byte count differing from the character count means some character is outside
                // ASCII. Example: "abc" stays UTF-8 with tag 1, but "é" gives 2 UTF-8 bytes for 1
                // character, so it switches to UTF-16 with tag 9.
                if (data_str.Length != buf.Length)
                {
                    type = 9;
                    buf = Encoding.Unicode.GetBytes(data_str);
                }
                writer.WriteByte(type);
                writer.WriteInt32(buf.Length);
                writer.WriteBytes(buf);
            }
            else if( data is DateTime )
            {
                writer.WriteByte(2);
                // Example: midnight on 1970-01-02 gives 86400000. Convert.ToInt64 rounds any
                // fractional milliseconds.
                double val = ((DateTime)data - DATE_BASE).TotalMilliseconds;
                writer.WriteInt64(Convert.ToInt64(val));
            }
            else if( data is long )
            {
                writer.WriteByte(3);
                writer.WriteInt64((long)data);
            }
            else if (data is int || data is short || data is byte )
            {
                writer.WriteByte(4);
                writer.WriteInt32(Convert.ToInt32(data));
            }
            else if (data is byte[])
            {
                writer.WriteByte(5);
                writer.WriteInt32(((byte[]) data).Length);
                writer.WriteBytes((byte[]) data);
            }
            else if (data is double)
            {
                writer.WriteByte(6);
                writer.WriteDouble(Convert.ToDouble(data));
            }
            else if (data is float)
            {
                writer.WriteByte(8);
                writer.WriteSingle(Convert.ToSingle(data));
            }
            else if (data is bool)
            {
                writer.WriteByte(7);
                // Convert.ToByte maps true to 1 and false to 0.
                writer.WriteByte(Convert.ToByte(data));
            }
            else if ( data is System.DBNull )
            {
                writer.WriteByte(0);
            }
            else
            {
                Type tp = data.GetType();
                string typeName = tp.ToString();
                writer.WriteByte(255);
            }
        }
    }
}
