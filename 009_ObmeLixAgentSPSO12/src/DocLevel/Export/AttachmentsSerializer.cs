/*
 * Turns a database row that describes an attachment into named serialization values. It fetches
 * the attachment's content from SQL by its id and the context's site, and hands that content to
 * the context's data file manager, recording the key it returns. Content at or above the size
 * threshold is read as a stream, and smaller content as a byte array. The file key and meta
 * information are written only when content was found.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.IO;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal class AttachmentsSerializer : ExportSerializer
    {
        // Files of this size or larger are read as a stream.
        private const int c_largeFileStreamSize = 2097152;

        public AttachmentsSerializer(ExportContext context)
            : base(context)
        {
        }

        protected void GetDataFromDataSet(object obj, SerializationInfo info)
        {
            DataRow row = (DataRow)obj;
            string formUrl = (string)row.ItemArray[11];
            // Column 2 arrives as text and is parsed with the Guid constructor, so a value that is
            // not a well-formed GUID throws FormatException before anything has been added.
            Guid parentWebId = new Guid(row.ItemArray[2].ToString());
            info.AddValue("Url", formUrl);
            Guid id = (Guid)row.ItemArray[1];
            info.AddValue("Id", id);
            info.AddValue("ParentWebId", parentWebId);
            info.AddValue("Name", row.ItemArray[10]);
            info.AddValue("TimeCreated", row.ItemArray[6]);
            info.AddValue("TimeLastModified", row.ItemArray[7]);
            // The unboxing cast needs column 8 to hold an int. For example, a size of 3000000
            // takes the stream branch, while 1000 takes the byte-array branch.
            int streamSize = (int)row.ItemArray[8];
            string fileKey = null;
            if (streamSize >= c_largeFileStreamSize)
            {
                // Large files must be retrieved via a stream.
                using (
                    System.IO.Stream stream = m_context.SqlSession.GetFileContAsStream(
                        id,
                        m_context.Site.ID,
                        1))
                {
                    if (stream != null)
                    {
                        fileKey = m_context.DataFileManager.AddFile(stream);
                    }
                }
            }
            else
            {
                byte[] fileContent = m_context.SqlSession.GetFileContAsByteArray(
                    id,
                    m_context.Site.ID,
                    1);
                if (fileContent != null)
                {
                    fileKey = m_context.DataFileManager.AddFile(fileContent);
                }
            }
            // When neither read returned content, FileValue and the meta information are both left
            // out of the serialized data.
            if (fileKey != null)
            {
                info.AddValue("FileValue", fileKey);
                FileSerializer.HandleMetaInfo(row.ItemArray[5], info, m_context);
            }
        }

        public override void GetObjectData(Object obj, SerializationInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            if (!(obj is DataRow))
            {
                throw new InvalidOperationException();
            }
            this.GetDataFromDataSet(obj, info);
        }
    }
}
