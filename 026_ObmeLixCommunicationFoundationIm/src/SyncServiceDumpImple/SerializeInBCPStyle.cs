/*
 * Serializes one row of values into a BCP-style binary record, driven by a column format list held
 * in m_aff. SerializeToStream walks the values by column index, and GetFieldData converts each
 * value to bytes according to its runtime type and the column's type name. GetData then puts a
 * length prefix of the column's width in front, truncating to the column's maximum length. A null
 * result means either more values than columns or an exception during conversion, which is logged.
 */
#region
using System;
using System.IO;
using System.Text;
using ObmeLix.CommunicationFoundation.Trace;
#endregion
namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    public class SerializeInBCPStyle : SyncDataSerializerBase
    {
        /// <summary>
        /// The format description is supplied by the constructor; SerializeToStream reads colCount
        /// and each column's prefix width, maximum data length and type name from it.
        /// </summary>
        private FormatFileInfo m_aff;

        public SerializeInBCPStyle(FormatFileInfo aff)
        {
            m_aff = aff;
        }

        public override byte[] SerializeToStream(object[] dataArray)
        {
            MemoryStream ms = new System.IO.MemoryStream();
            BinaryWriter bw = new System.IO.BinaryWriter(ms);
            // More values than the format's column count gives null without writing anything;
            // fewer values are allowed, and then only the leading columns are written.
            if (dataArray.Length > m_aff.m_formatInfo.colCount)
            {
                return null;
            }
            try
            {
                for (int j = 0; j < dataArray.Length; j++)
                {
                    byte[] buffer = null;
                    int prefix = m_aff.m_formatInfo.colList[j].colPrefix;
                    int maxLength = m_aff.m_formatInfo.colList[j].colMaxDataLength;
                    buffer = GetFieldData(dataArray[j], m_aff.m_formatInfo.colList[j].colType);
                    bw.Write(GetData(buffer, prefix, maxLength));
                }

                // GetBuffer returns the stream's whole internal array, which can be longer than
                // what was written, so only ms.Length bytes are copied out.
                byte[] data = new byte[ms.Length];
                Buffer.BlockCopy(ms.GetBuffer(), 0, data, 0, (int)ms.Length);
                return data;
            }
            catch (Exception ex)
            {
                ASTrace.TraceInformation("SerializeInBCPStyle", string.Format("Export Data Err{0}", ex.Message));
                return null;
            }
 

        }

        private byte[] GetData(byte[] buffer, int prefix, int maxLength)
        {
            byte[] prefixBuffer = new byte[prefix];
            // A null value is encoded as a prefix filled with 0xFF and no data bytes; with a
            // prefix width of zero, nothing at all is written.
            if (buffer == null)
            {
                for (int i = 0; i < prefix; i++)
                {
                    prefixBuffer[i] = 0xFF;
                }
                return prefixBuffer;
            }
            byte[] lengthBytes = null;
            long length = 0;
            if (prefix > 2)
            {
                // Both branches take the smaller of the buffer length and maxLength and store it
                // in a long, so GetBytes always yields eight bytes in machine byte order.
                length = buffer.LongLength < maxLength ? buffer.LongLength : maxLength;
                lengthBytes = BitConverter.GetBytes(length);
            }
            else
            {
                length = buffer.Length < maxLength ? buffer.Length : maxLength;
                lengthBytes = BitConverter.GetBytes(length);
            }

            // Only the first prefix bytes of the length are kept, and on a little-endian machine
            // these are the low-order bytes. For example, prefix 2 with a 10-byte value and
            // maxLength 8000 gives the prefix 0x0A 0x00 followed by the 10 data bytes.
            for (int i = 0; i < (lengthBytes.Length < prefix ? lengthBytes.Length : prefix); i++)
            {
                prefixBuffer[i] = lengthBytes[i];
            }
            byte[] rtn = new byte[prefix + length];
            Buffer.BlockCopy(prefixBuffer, 0, rtn, 0, prefixBuffer.Length);
            // Data longer than maxLength is cut to its first maxLength bytes.
            Buffer.BlockCopy(buffer, 0, rtn, prefixBuffer.Length, (int)length);

            return rtn;

        }

        private byte[] GetFieldData(object data, string colType)
        {
            if (data == null)
            {
                return null;
            }
            if (data is string) //Convert string to Byte[]
            {
                string s = data.ToString();
                // Only SQLCHAR and SQLUNIQUEID string columns are written as UTF-8, and every
                // other column type gets UTF-16 little-endian bytes. A null colType for a string
                // value throws here, which SerializeToStream turns into a null result.
                if ((colType.CompareTo("SQLCHAR") == 0) || (colType.CompareTo("SQLUNIQUEID") == 0))
                {
                    return System.Text.Encoding.UTF8.GetBytes(s);
                }
                else
                {
                    return System.Text.Encoding.Unicode.GetBytes(s);
                }
            }

            if (data is Guid) //Convert Guid to Byte[]
            {
                Guid g = (Guid)data;
                return g.ToByteArray();
            }

            if (data is DateTime) // Convert DateTIme to Byte[]
            {
                DateTime utcTime = (DateTime)data;
                // ToBinary packs the ticks and the DateTime kind into eight bytes.
                return BitConverter.GetBytes(utcTime.ToBinary());
            }
            if (data is DateTimeOffset)
            {
                // Only the ticks of the local clock time are written; the offset is not stored.
                return BitConverter.GetBytes(((DateTimeOffset)data).Ticks);
            }

            if (data is long)
            {
                return BitConverter.GetBytes((long)data);
                
            }
            if (data is int) // Convert integer to Byte[]
            {

                if ((int)data == 0)
                {
                    return BitConverter.GetBytes((int)data);
                }
                else
                {
                    return BitConverter.GetBytes((int)data);
                }
            }
            if (data is byte)
            {
                // A byte is widened to short, so it takes two bytes.
                return BitConverter.GetBytes((short)(byte)data);
            }
            if (data is short)
            {
                return BitConverter.GetBytes((short)data);
            }
            if (data is byte[])
            {
                return (byte[])data;
            }
            if (data is double)
            {
                return BitConverter.GetBytes((double)data);
            }
            if (data is float)
            {
                return BitConverter.GetBytes((float)data);
            }
            if (data is bool)
            {
                return BitConverter.GetBytes((bool)data);
            }
            if (data is DBNull)
            {
                return null;
            }
            if (data is decimal)
            {
                MemoryStream decimalStream = new System.IO.MemoryStream();
                BinaryWriter decimalWriter = new System.IO.BinaryWriter(decimalStream);
                decimalWriter.Write((decimal)data);
                // ToArray returns only the 16 bytes written for the decimal.
                decimalWriter.Flush();
                return decimalStream.ToArray();
            }

            // Types not handled above fall through to null and are therefore written as the null
            // marker.
            return null;
        }
    }

 
}
