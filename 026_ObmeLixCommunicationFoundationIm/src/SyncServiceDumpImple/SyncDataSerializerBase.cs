using System;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    /// <summary>
    /// Base class of the sync data serializers
    /// Serialize the source query data and write to a stream
    /// </summary>
    public abstract class SyncDataSerializerBase : ISyncDataSerializer
    {
        /// <summary>
        /// The public Data type flags
        /// </summary>
        public const byte TC_NULL = 0x00;
        public const byte TC_STRING = 0x01;
        public const byte TC_DATE = 0x02;
        public const byte TC_LONG = 0x03;
        public const byte TC_INT = 0x04;
        public const byte TC_BYTE_ARRAY = 0x05;
        public const byte TC_DOUBLE = 0x06;
        public const byte TC_BOOL = 0x07;
        public const byte TC_FLOAT = 0x08;
        public const byte TC_NSTRING = 0x09;
        public const byte TC_UNKNOWN = 0xff;

        /// <summary>
        /// Serialize the data to a stream
        /// </summary>
        /// <param name="data">The input data</param>
        /// <returns>The serialized stream</returns>
        public abstract byte[] SerializeToStream(Object[] data);

        /// <summary>
        /// Get the predefined data type flag for the sync serializer class 
        /// </summary>
        /// <param name="dataType">The .NET data type</param>
        /// <returns>The predefined data type flag</returns>
        public byte GetTypeDefine(Type dataType)
        {
            // Guid goes out as a string, and Int16 and Byte are widened into the INT code, so
            // readers have to map them back by column type.
            if (dataType.Equals(typeof(String)) || dataType.Equals(typeof(Guid)))
            {
                return TC_STRING;
            }
            else if (dataType.Equals(typeof(DateTime)))
            {
                return TC_DATE;
            }
            else if (dataType.Equals(typeof(Int64)))
            {
                return TC_LONG;
            }
            else if (dataType.Equals(typeof(Int32)) || dataType.Equals(typeof(Int16)) || dataType.Equals(typeof(Byte)))
            {
                return TC_INT;
            }
            else if (dataType.Equals(typeof(byte[])))
            {
                return TC_BYTE_ARRAY;
            }
            else if (dataType.Equals(typeof(Double)))
            {
                return TC_DOUBLE;
            }
            else if (dataType.Equals(typeof(float)))
            {
                return TC_FLOAT;
            }
            else if (dataType.Equals(typeof(bool)))
            {
                return TC_BOOL;
            }
            else if (dataType.Equals(typeof(DBNull)))
            {
                return TC_NULL;
            }
            else
            {
                return TC_UNKNOWN;
            }
        }

        /// <summary>
        /// Get class name
        /// </summary>
        /// <returns>Class name</returns>
        public override string ToString()
        {
            return this.GetType().Name; 
        }
    }
}
