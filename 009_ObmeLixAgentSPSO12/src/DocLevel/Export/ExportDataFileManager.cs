/*
 * Lays out the files of one export in the settings' FileLocation directory. Initialize has to come
 * first: it creates the directory or demands that it hold no files, then creates an empty export
 * settings file, so a second call finds that file and throws. AddFile writes content to a fresh
 * .dat file named by the generator and returns the bare name. The file properties give lazily
 * built paths for fixed-name map files, and GetNextManifestFile hands out numbered manifest names
 * while keeping a list of them.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.IO;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class ExportDataFileManager
    {
        /// <summary>
        /// These fixed names are combined with FileLocation by the matching properties.
        /// </summary>
        private const string g_ExportSettingsFileName = "ExportSettings.xml";
        private const string g_FileMapFileName = "FileMap.xml";
        private const string g_LookupListMapFileName = "LookupListMap.xml";
        private const string g_RootObjectMapFileName = "RootObjectMap.xml";
        private const string g_SystemDataFileName = "SystemData.xml";
        private const string g_UserGroupMapFileName = "UserGroup.xml";

        private const string g_ManifestFileName = "Manifest";
        /// <summary>
        /// Matches the name that the first GetNextManifestFile call produces from the base name
        /// above.
        /// </summary>
        public const string ManifestFileName = "Manifest.xml";

        private List<string> m_manifestFiles;
        /// <summary>
        /// Counter behind manifest numbering; zero yields the unnumbered name.
        /// </summary>
        private int m_nextManifestFileId = 0;

        private FileInfo m_exportSettingsFile;
        private FileInfo m_fileMapFile;
        private FileInfo m_lookupListMapFile;
        private FileInfo m_rootObjectMapFile;
        private FileInfo m_systemDataFile;
		private FileInfo m_userGroupMapFile;
        private DLExportSettings m_exportSettings;
        private FileNameGenerator m_nameGenerator;

        public ExportDataFileManager(DLExportSettings settings)
        {
            m_exportSettings = settings;
            m_nameGenerator = new FileNameGenerator(".dat");
            m_manifestFiles = new List<string>();
        }
        
        /// <summary>
        /// Writes the binary to a new data file in the export location and returns the generated file name.
        /// </summary>
        public string AddFile(byte[] fileBinary)
        {
            if (fileBinary == null)
            {
                throw new ArgumentNullException();
            }

            string fileName = m_nameGenerator.NextFileName();
			string fileNameInstance = Path.Combine(m_exportSettings.FileLocation, fileName);
			// File.Create replaces any existing file of that name, so a generated name must not
			// match one already written.
			using (FileStream fs = File.Create(fileNameInstance))
            {
                // GetLength(0) equals Length for this one-dimensional array, and an empty array
                // gives an empty file.
                fs.Write(fileBinary, 0, fileBinary.GetLength(0));

                return fileName;
            }
        }

        /// <summary>
        /// Copies the stream to a new data file in the export location and returns the generated file name.
        /// </summary>
        public string AddFile(Stream fileStream)
        {
            if (fileStream == null)
            {
                throw new ArgumentNullException("fileStream");
            }

            string fileName = m_nameGenerator.NextFileName();
            string fileNameInstance = Path.Combine(m_exportSettings.FileLocation, fileName);
            using (FileStream fs = File.Create(fileNameInstance))
            {
                // Copies in 64 KB chunks until Read returns zero, starting at the stream's current
                // position. The stream is neither rewound nor closed here, so the caller keeps
                // ownership of it.
                int readLength = 0;
                int BufferSizeInByte = 64 * 1024;	// 64kb
                byte[] Content = new byte[BufferSizeInByte];
                do
                {
                    readLength = fileStream.Read(Content, 0, BufferSizeInByte);
                    if (readLength > 0)
                    {
                        fs.Write(Content, 0, readLength);
                    }
                } while (readLength > 0);
               
                return fileName;
            }
        }


        public void Initialize()
        {
            // The directory check has to run before the settings file exists, because that file
            // would make the emptiness check fail.
            this.VerifyDataFileLocation();

            // Create the exported settings file
          ExportSettingsFile.Create().Close();
        }

        private void VerifyDataFileLocation()
        {
            this.VerifyDirectoryLocation();
        }

        private void VerifyDirectoryLocation()
        {
			DirectoryInfo dir = new DirectoryInfo(m_exportSettings.FileLocation);
            if (!dir.Exists)
            {
                dir.Create();
            }
            else
            {
                // GetFiles looks only at the top level, so a directory holding nothing but
                // subfolders passes.
                if (dir.GetFiles().Length > 0)
                {
                    string msg = String.Format("Directory {0} already exists!" , m_exportSettings.FileLocation);
                    throw new DLException(msg);
                }
            }
        }

        public FileInfo ExportSettingsFile
        {
            get
            {
                // The FileInfo is built once and cached. It only names the path and creates no
                // file, here and in the properties below.
                if (m_exportSettingsFile == null)
                {
                    m_exportSettingsFile =
                        new FileInfo(Path.Combine(m_exportSettings.FileLocation, g_ExportSettingsFileName));
                }

                return m_exportSettingsFile;
            }
        }

        public FileInfo FileMapFile
        {
            get
            {
                if (m_fileMapFile == null)
                {
                    m_fileMapFile =
                        new FileInfo(Path.Combine(m_exportSettings.FileLocation, g_FileMapFileName));
                }

                return m_fileMapFile;
            }
        }

        public FileInfo LookupListMapFile
        {
            get
            {
                if (m_lookupListMapFile == null)
                {
					string fileNameInstance = Path.Combine(m_exportSettings.FileLocation, g_LookupListMapFileName);
					m_lookupListMapFile = new FileInfo(fileNameInstance);
                }

                return m_lookupListMapFile;
            }
        }

        public FileInfo RootObjectMapFile
        {
            get
            {
                if (m_rootObjectMapFile == null)
                {
					string fileNameInstance = Path.Combine(m_exportSettings.FileLocation, g_RootObjectMapFileName);
					m_rootObjectMapFile = new FileInfo(fileNameInstance);
                }

                return m_rootObjectMapFile;
            }
        }

        public FileInfo SystemDataFile
        {
            get
            {
                if (m_systemDataFile == null)
                {
					string fileNameInstance = Path.Combine(m_exportSettings.FileLocation, g_SystemDataFileName);
					m_systemDataFile = new FileInfo(fileNameInstance);
                }

                return m_systemDataFile;
            }
        }

        public FileInfo UserGroupMapFile
        {
            get
            {
                if (m_userGroupMapFile == null)
                {
                    string fileNameInstance = Path.Combine(m_exportSettings.FileLocation, g_UserGroupMapFileName);
                    m_userGroupMapFile = new FileInfo(fileNameInstance);
                }

                return m_userGroupMapFile;
            }
        }

        /// <summary>
        /// Gets the next availible Manifest file in the queue.
        /// Query ManifestFiles for a list of Manifest files that have been initialized thru here.
        /// </summary>
		public FileInfo GetNextManifestFile()
		{
			string fileName = null;

			// The first call gives Manifest.xml, the second Manifest1.xml and the third
			// Manifest2.xml, with the number formatted in the invariant culture.
			if (m_nextManifestFileId != 0)
			{
				fileName = string.Format(System.Globalization.CultureInfo.InvariantCulture,
											"{0}{1}.xml", g_ManifestFileName, m_nextManifestFileId.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			else
			{
				fileName = string.Format(System.Globalization.CultureInfo.InvariantCulture,
											"{0}.xml", g_ManifestFileName);
			}

			FileInfo newManifestFile = new FileInfo(Path.Combine(m_exportSettings.FileLocation, fileName));

			// Only the bare name is recorded, not the full path, and every call adds one entry
			// even if the file is never written.
			m_manifestFiles.Add(fileName);

			++m_nextManifestFileId;
			return newManifestFile;
		}

		public List<String> ManifestFiles
		{
			get
			{
				// Returns the live list, so callers see later additions and can change it.
				return m_manifestFiles;
			}
		}
    }
}
