/*
 * Packs arrays of ChangedRecord and arbitrary streams into GZip-compressed form and unpacks them
 * again. Records go through BinaryFormatter into a memory buffer and are then compressed;
 * decompression reverses this and restricts deserialization to a fixed set of types through a
 * nested binder. The stream methods copy data in fixed-size chunks and return a fresh in-memory
 * stream rewound to its start. All methods share one static log writer.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting.Messaging;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class ZipUtil
    {
        private static LogWriter logWriter = new LogWriter();
        /// <summary>
        /// Chunk size for every read loop; the loops run until Read returns 0, so any positive size
        /// gives the same result.
        /// </summary>
        private const int BUFFER_SIZE = 4096;

        /// <summary>
        /// Compress changed records to byte array
        /// </summary>
        /// <param name="changedRecords"></param>
        public static byte[] CompressChangedRecords(ChangedRecord[] changedRecords)
        {
            logWriter.Write("Enter CompressChangedRecords()", LogLevel.INFO);
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream sourceStream = new MemoryStream();

            bf.Serialize(sourceStream, changedRecords);

            MemoryStream compressedStream = new MemoryStream();
            // The leaveOpen argument keeps compressedStream usable after the GZip wrapper is
            // closed below.
            GZipStream compressionStream = new GZipStream(compressedStream, CompressionMode.Compress, true);

            var serializedArray = sourceStream.ToArray();
            compressionStream.Write(serializedArray, 0, serializedArray.Length);
            // Closing writes the final GZip block and footer, so it must come before ToArray or
            // the returned bytes would be truncated.
            compressionStream.Close();

            var compressedArray = compressedStream.ToArray();
            logWriter.Write(string.Format("serilizedArray.Length = {0}, compressedArray.Length = {1}", serializedArray.Length, compressedArray.Length), LogLevel.DEBUG);
            logWriter.Write("Leave CompressChangedRecords()", LogLevel.INFO);

            return compressedArray;
        }

        /// <summary>
        /// Decompress a byte array to changed records
        /// </summary>
        /// <param name="compressedData"></param>
        public static ChangedRecord[] DecompressChangedRecords(byte[] compressedData)
        {
            logWriter.Write("Enter DecompressChangedRecords()", LogLevel.INFO);
            MemoryStream compressedStream = new MemoryStream(compressedData);
            GZipStream compressionStream = new GZipStream(compressedStream, CompressionMode.Decompress, true);

            byte[] queryBuffer = new byte[BUFFER_SIZE];
            int nBytesRead;
            MemoryStream decompressedStream = new MemoryStream();

            // Read returns 0 only at the end of the GZip data, so the loop drains the whole
            // payload regardless of chunk boundaries.
            while ((nBytesRead = compressionStream.Read(queryBuffer, 0, queryBuffer.Length)) != 0)
            {
                decompressedStream.Write(queryBuffer, 0, nBytesRead);
            }
            compressionStream.Close();

            // Writing left the position at the end; without the rewind Deserialize would start at
            // the end of the stream and fail.
            decompressedStream.Position = 0;
            BinaryFormatter bf = new BinaryFormatter();
            // Any type the binder does not allow makes Deserialize throw SerializationException,
            // which propagates to the caller.
            bf.Binder = new ChangedRecordsBinder();
            ChangedRecord[] objs = (ChangedRecord[])bf.Deserialize(decompressedStream);
            // ToArray copies the whole decompressed buffer just to report its length.
            logWriter.Write(string.Format("compressedArray.Length = {0}, serilizedArray.Length = {1}", compressedData.Length, decompressedStream.ToArray().Length), LogLevel.DEBUG);
            logWriter.Write("Leave DecompressChangedRecords()", LogLevel.INFO);

            return objs;
        }

        public static Stream CompressStream(Stream inStream)
        {
            // OperationId is read from the logical call context; if none was set, the log shows it
            // as empty.
            logWriter.Write(string.Format("Enter CompressStream()- {0} - OperationId = {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), CallContext.GetData("OperationId")), LogLevel.INFO);
            MemoryStream compressedStream = new MemoryStream();
            GZipStream compressionStream = new GZipStream(compressedStream, CompressionMode.Compress, true);

            byte[] queryBuffer = new byte[BUFFER_SIZE];
            // Reading starts at inStream's current position, so a caller who has already read part
            // of it compresses only the rest.
            int bytesRead = inStream.Read(queryBuffer, 0, queryBuffer.Length);
            while (bytesRead > 0)
            {
                compressionStream.Write(queryBuffer, 0, bytesRead);
                bytesRead = inStream.Read(queryBuffer, 0, queryBuffer.Length);
            }
            compressionStream.Close();

            // The returned stream is still open because of leaveOpen and is rewound so the caller
            // can read it from the start.
            compressedStream.Position = 0;

            // Reading inStream.Length requires an input stream that supports Length.
            logWriter.Write(string.Format("inputStream.Length = {0}, compressedStream.Length = {1}", inStream.Length, compressedStream.Length), LogLevel.DEBUG);
            logWriter.Write(string.Format("Leave CompressStream()- {0} - OperationId = {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), CallContext.GetData("OperationId")), LogLevel.INFO);

            return compressedStream;
        }

        public static Stream DecompressStream(Stream compressedStream)
        {
            logWriter.Write(string.Format("Enter DecompressStream()- {0} - OperationId = {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), CallContext.GetData("OperationId")), LogLevel.INFO);
            // With leaveOpen set, closing the wrapper leaves the caller's compressedStream open;
            // the caller still owns and disposes it.
            GZipStream compressionStream = new GZipStream(compressedStream, CompressionMode.Decompress, true);

            byte[] queryBuffer = new byte[BUFFER_SIZE];
            int bytesRead;
            MemoryStream decompressedStream = new MemoryStream();

            while ((bytesRead = compressionStream.Read(queryBuffer, 0, queryBuffer.Length)) != 0)
            {
                decompressedStream.Write(queryBuffer, 0, bytesRead);
            }

            compressionStream.Close();

            // Rewound so the caller reads the decompressed bytes from the start.
            decompressedStream.Position = 0;
            logWriter.Write(string.Format("Leave DecompressStream()- {0} - OperationId = {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), CallContext.GetData("OperationId")), LogLevel.INFO);
            return decompressedStream;
        }

        // Only lets the changed records themselves be read back.
        private sealed class ChangedRecordsBinder : SerializationBinder
        {
            /// <summary>
            /// A type added to the serialized ChangedRecord graph must also be listed here, or
            /// reading those records fails.
            /// </summary>
            private static readonly Type[] allowedTypes = new Type[] { typeof(ChangedRecord[]), typeof(ChangedRecord), typeof(ChangeActionType) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError false, an unresolvable name yields null and falls through to
                // the exception below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && Array.IndexOf(allowedTypes, type) >= 0)
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in changed records: " + typeName);
            }
        }
    }
}
