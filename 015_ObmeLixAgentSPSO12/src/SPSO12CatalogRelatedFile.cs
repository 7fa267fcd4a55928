/*
 * Describes one file or directory tied to a catalog entry: whether it is common, its name and
 * size, two config-only flags, and its chunk number and offset. All fields except the chunk
 * position are readonly. The first constructor starts the chunk position at zero; the second takes
 * it from the caller. The ChunkNumber and ChunkOffset setters are the only way to change an
 * instance after construction.
 */
using System;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class SPSO12CatalogRelatedFile : ISPSO12CatalogRelatedFile
    {
        readonly Boolean m_IsCommonFile;
        readonly Boolean m_IsDirectory;
        readonly String m_FileName;
        readonly Int64 m_FileSize;
        /// <summary>
        /// Chunk number and offset are the only mutable fields, so that the chunk position can be
        /// set after the file entry is created.
        /// </summary>
        Int64 m_ChunkNumber;
        Int64 m_ChunkOffset;
        readonly Boolean m_IsConfigOnlyCommonFile;
        readonly Boolean m_IsConfigOnlyRestoreChildNeedFile;
        
        internal SPSO12CatalogRelatedFile(Boolean isCommonFile, Boolean isDirectory, String fileName, Int64 fileSize,
            Boolean isConfigOnlyCommonFile, Boolean isConfigOnlyRestoreChildNeedFile)
        {
            SPSO12Log.Verbose("SPSO12CatalogRelatedFile.SPSO12CatalogRelatedFile() Entered");

            m_IsCommonFile = isCommonFile;
            m_IsDirectory = isDirectory;
            m_FileName = fileName;
            m_FileSize = fileSize;

            // Catalog file content
            m_ChunkNumber = 0L;
            m_ChunkOffset = 0L;
            m_IsConfigOnlyCommonFile = isConfigOnlyCommonFile;
            m_IsConfigOnlyRestoreChildNeedFile = isConfigOnlyRestoreChildNeedFile;

            SPSO12Log.Verbose("SPSO12CatalogRelatedFile.SPSO12CatalogRelatedFile() Exited");
        }

        /// <summary>
        /// Used when the chunk position is already known; no range check is made on either value.
        /// </summary>
        internal SPSO12CatalogRelatedFile(Boolean isCommonFile, Boolean isDirectory, String fileName, Int64 fileSize,
            Int64 chunkNumber, Int64 chunkOffset, Boolean isConfigOnlyCommonFile, Boolean isConfigOnlyRestoreChildNeedFile)
        {
            SPSO12Log.Verbose("SPSO12CatalogRelatedFile.SPSO12CatalogRelatedFile() Entered");

            m_IsCommonFile = isCommonFile;
            m_IsDirectory = isDirectory;
            m_FileName = fileName;
            m_FileSize = fileSize;
            m_ChunkNumber = chunkNumber;
            m_ChunkOffset = chunkOffset;
            m_IsConfigOnlyCommonFile = isConfigOnlyCommonFile;
            m_IsConfigOnlyRestoreChildNeedFile = isConfigOnlyRestoreChildNeedFile;

            SPSO12Log.Verbose("SPSO12CatalogRelatedFile.SPSO12CatalogRelatedFile() Exited");
        }

        public Boolean IsCommonFile
        {
            get
            {
                return m_IsCommonFile;
            }
        }

        public Boolean IsDirectory
        {
            get
            {
                return m_IsDirectory;
            }
        }

        public String FileName
        {
            get
            {
                return m_FileName;
            }
        }

        public Int64 FileSize
        {
            get
            {
                return m_FileSize;
            }
        }

        public Int64 ChunkNumber
        {
            get
            {
                return m_ChunkNumber;
            }
            // There is no validation, so any value, including a negative one, is stored as given.
            set
            {
                m_ChunkNumber = value;
            }
        }

        public Int64 ChunkOffset
        {
            get
            {
                return m_ChunkOffset;
            }
            set
            {
                m_ChunkOffset = value;
            }
        }

        public Boolean IsConfigOnlyCommonFile
        {
            get
            {
                return m_IsConfigOnlyCommonFile;
            }
        }

        public Boolean IsConfigOnlyRestoreChildNeedFile
        {
            get
            {
                return m_IsConfigOnlyRestoreChildNeedFile;
            }
        }
    }
}
