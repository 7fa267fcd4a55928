/*
 * Reads and writes measurement files in two formats. The writer's Binary format writes the four
 * magic bytes and then a BinaryFormatter graph. Its Xml format goes through XmlExporter under a
 * "Measurements" root. The reader checks the first bytes for the magic, and if they don't match it
 * rewinds and parses the file as XML. BinaryMagic is what ties the two classes to one format.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using EPO.Framework.Log;
using EPO.Framework.Objects;
using EPO.Framework.Probes.Measurements;

namespace EPO.Framework.Probes.Storage
{
    /// <summary>
    /// How a measurement file (.edf) holds its measurements.
    /// </summary>
    public enum StreamMeasurementStorageType
    {
        Xml,
        Binary
    }

    /// <summary>
    /// Reads a measurement file of either storage type (a binary file starts with "EDFB").
    /// </summary>
    public class FileMeasurementReader
    {
        /// <summary>
        /// The writer writes these bytes, and the reader uses their length to size its header
        /// buffer.
        /// </summary>
        internal static readonly byte[] BinaryMagic = Encoding.ASCII.GetBytes("EDFB");

        private readonly string fileName;

        public FileMeasurementReader(string fileName)
        {
            this.fileName = fileName;
        }

        public bool Exists
        {
            get { return File.Exists(fileName); }
        }

        public Measurement[] Read()
        {
            // Write sharing is allowed because a FileMeasurementWriter may hold the file open for
            // writing at the same time.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] head = new byte[BinaryMagic.Length];
                int read = fs.Read(head, 0, head.Length);
                // A file shorter than four bytes, or one that starts with anything else, is
                // treated as XML.
                if (read == head.Length && Encoding.ASCII.GetString(head) == "EDFB")
                {
                    // The stream already stands just past the magic, where the serialized array
                    // begins.
                    return (Measurement[])new BinaryFormatter().Deserialize(fs);
                }
                // Rewinds, because the four header bytes were consumed and belong to the XML text.
                fs.Position = 0;
                XmlDocument document = new XmlDocument();
                document.Load(fs);
                return (Measurement[])XmlBuilder.BuildFromXml(typeof(Measurement[]), document.DocumentElement);
            }
        }
    }

    /// <summary>
    /// Writes measurements to a measurement file, replacing what it held.
    /// </summary>
    public class FileMeasurementWriter
    {
        private readonly string fileName;
        private readonly StreamMeasurementStorageType storageType;

        public FileMeasurementWriter(string fileName, StreamMeasurementStorageType storageType)
        {
            this.fileName = fileName;
            this.storageType = storageType;
        }

        public bool Exists
        {
            get { return File.Exists(fileName); }
        }

        /// <summary>
        /// Writes the measurements; log, when given, tells what was written.
        /// </summary>
        public void Write(LogHolder log, Measurement[] measurements)
        {
            // FileMode.Create truncates any earlier content, while FileShare.Read still lets
            // readers open the file during the write.
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                if (storageType == StreamMeasurementStorageType.Binary)
                {
                    fs.Write(FileMeasurementReader.BinaryMagic, 0, FileMeasurementReader.BinaryMagic.Length);
                    new BinaryFormatter().Serialize(fs, measurements);
                }
                else
                {
                    // The UTF-8 encoding is constructed without a byte order mark.
                    using (XmlTextWriter writer = new XmlTextWriter(fs, new UTF8Encoding(false)))
                    {
                        writer.Formatting = Formatting.Indented;
                        // The XML declaration comes before ExportToXml writes the document with
                        // its root.
                        writer.WriteStartDocument();
                        XmlExporter.ExportToXml(writer, "Measurements", measurements);
                    }
                }
            }
            // Logging happens only after the file has been closed.
            if (log != null)
            {
                log.LogD("{0} measurements written to {1} ({2})", measurements.Length, fileName, storageType);
            }
        }
    }
}
