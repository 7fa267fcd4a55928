/*
 * Describes one file or directory linked to a catalog entry, with its name, its size and whether
 * it is a common file. The name, size and the two flags are fixed at construction. The chunk
 * number and chunk offset are the only mutable state; they can be given up front or set later
 * through their properties.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    class SPSO12CatalogRelatedFile : ISPSO12CatalogRelatedFile
    {
        private readonly bool m_IsCommonFile;
        private readonly bool m_IsDirectory;
        private readonly string m_FileName;
        private readonly Int64 m_FileSize;
        /// <summary>
        /// Chunk number and offset have setters so that a caller can record a position after the
        /// object is built.
        /// </summary>
        private Int64 m_ChunkNumber;
        private Int64 m_ChunkOffset;

        internal SPSO12CatalogRelatedFile(
            bool isCommonFile,
            bool isDirectory,
            string fileName,
            Int64 fileSize
            )
        {
            SPSO12Log.Verbose("SPSO12CatalogRelatedFile.SPSO12CatalogRelatedFile() Entered");

            m_IsCommonFile = isCommonFile;
            m_IsDirectory = isDirectory;

            m_FileName = fileName;
            m_FileSize = fileSize;

            // This constructor starts the chunk position at number 0, offset 0.
            m_ChunkNumber = 0;
            m_ChunkOffset = 0;

            SPSO12Log.Verbose("SPSO12CatalogRelatedFile.SPSO12CatalogRelatedFile() Exited");
        }

        /// <summary>
        /// Used when the chunk position is already known at construction.
        /// </summary>
        internal SPSO12CatalogRelatedFile(
            bool isCommonFile,
            bool isDirectory,
            string fileName,
            Int64 fileSize,
            Int64 chunkNumber,
            Int64 chunkOffset
            )
        {
            SPSO12Log.Verbose("SPSO12CatalogRelatedFile.SPSO12CatalogRelatedFile() Entered");

            m_IsCommonFile = isCommonFile;
            m_IsDirectory = isDirectory;

            m_FileName = fileName;
            m_FileSize = fileSize;

            m_ChunkNumber = chunkNumber;
            m_ChunkOffset = chunkOffset;

            SPSO12Log.Verbose("SPSO12CatalogRelatedFile.SPSO12CatalogRelatedFile() Exited");
        }

        public bool IsCommonFile
        {
            get { return m_IsCommonFile; }
        }

        public bool IsDirectory
        {
            get { return m_IsDirectory; }
        }

        public string FileName
        {
            get { return m_FileName; }
        }

        public Int64 FileSize
        {
            get { return m_FileSize; }
        }

        public Int64 ChunkNumber
        {
            get { return m_ChunkNumber; }
            set
            {
                m_ChunkNumber = value;
            }
        }

        public Int64 ChunkOffset
        {
            get { return m_ChunkOffset; }
            set
            {
                m_ChunkOffset = value;
            }
        }
    }
}
