using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using EPO.Framework.Objects;
using EPO.Framework.Probes.Measurements;

namespace EPO.Framework.Probes.Storage
{
    /// <summary>
    /// One data key of an index and the folder holding its day files (NN.edf).
    /// </summary>
    public class MeasurementIndexEntry
    {
        [Field]
        public string DataKey { get; set; }

        [Field]
        public string Directory { get; set; }
    }

    /// <summary>
    /// A month's index file (Data.edi): which folder holds the day files of each data key. The
    /// folders are taken relative to <see cref="Directory"/>, itself relative to the folder of the
    /// index file ("." when the data lies beside it).
    /// </summary>
    public class MeasurementIndexFile
    {
        private List<MeasurementIndexEntry> entries = new List<MeasurementIndexEntry>();

        [Field]
        public string Directory { get; set; }

        [Field]
        public MeasurementIndexEntry[] Entries
        {
            get { return entries.ToArray(); }
            set { entries = new List<MeasurementIndexEntry>(value); }
        }

        /// <summary>
        /// The folder the index was loaded from, created for or last saved to.
        /// </summary>
        public string IndexFileDirectory { get; private set; }

        /// <summary>
        /// Whether folders were allocated since the index was loaded or saved.
        /// </summary>
        public bool IsDirty { get; private set; }

        public string[] AllDataKeys
        {
            get { return entries.ConvertAll(e => e.DataKey).ToArray(); }
        }

        /// <summary>
        /// An empty index for the data in the given folder.
        /// </summary>
        public static MeasurementIndexFile Create(string directory)
        {
            MeasurementIndexFile index = new MeasurementIndexFile();
            index.Directory = ".";
            index.IndexFileDirectory = directory;
            return index;
        }

        public static MeasurementIndexFile Load(string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            MeasurementIndexFile index = (MeasurementIndexFile)XmlBuilder.BuildFromXml(typeof(MeasurementIndexFile), document.DocumentElement);
            index.IndexFileDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            return index;
        }

        /// <summary>
        /// Indexes the sub folders of dataPath that hold files with the given extension; a folder's
        /// data key is that of the first measurement found in them.
        /// </summary>
        public static MeasurementIndexFile BuildFromDir(string dataPath, string extension)
        {
            MeasurementIndexFile index = Create(dataPath);
            index.Directory = dataPath;
            foreach (string dir in System.IO.Directory.GetDirectories(dataPath))
            {
                foreach (string file in System.IO.Directory.GetFiles(dir, "*" + extension))
                {
                    Measurement[] measurements = new FileMeasurementReader(file).Read();
                    if (measurements.Length > 0)
                    {
                        if (index.GetDirectory(measurements[0].CompleteDataKey, false) == null)
                        {
                            index.entries.Add(new MeasurementIndexEntry { DataKey = measurements[0].CompleteDataKey, Directory = Path.GetFileName(dir) });
                        }
                        break;
                    }
                }
            }
            return index;
        }

        public void SaveTo(string fileName)
        {
            using (XmlTextWriter writer = new XmlTextWriter(fileName, new System.Text.UTF8Encoding(false)))
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                XmlExporter.ExportToXml(writer, "MeasurementIndex", this);
            }
            IndexFileDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            IsDirty = false;
        }

        /// <summary>
        /// The folder (as stored) of a data key; an unknown key gets a new folder when allocate is
        /// set, else null.
        /// </summary>
        public string GetDirectory(string dataKey, bool allocate)
        {
            MeasurementIndexEntry entry = entries.Find(e => e.DataKey == dataKey);
            if (entry == null && allocate)
            {
                int nr = entries.Count;
                string name;
                do
                {
                    name = string.Format(CultureInfo.InvariantCulture, "K{0:d5}", ++nr);
                }
                while (entries.Exists(e => e.Directory == name));
                entry = new MeasurementIndexEntry { DataKey = dataKey, Directory = name };
                entries.Add(entry);
                IsDirty = true;
            }
            return entry == null ? null : entry.Directory;
        }

        /// <summary>
        /// The full path of a folder given by <see cref="GetDirectory"/>.
        /// </summary>
        public string ExpandDirectory(string directory)
        {
            return EPOApp.CombinePaths(EPOApp.CombinePaths(IndexFileDirectory, Directory), directory);
        }
    }
}
