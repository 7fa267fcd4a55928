/*
 * Keeps the catalog-related file entries for one directory with no repeated names, sorted by
 * ChunkNumber and then ChunkOffset, along with the summed size of the entries it has accepted.
 * AddCatalogRelatedFile drops an entry whose FileName is already held. Otherwise it inserts the
 * entry before the first held entry that sorts after it. The backing list is created on the first
 * add, so Count, the indexer and CheckFileExist treat a null list as empty.
 */
using System;
using System.Collections;
using System.IO;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable()]
    internal class SPSO12CatalogRelatedFileList : ISPSO12CatalogRelatedFileList 
    {
        private ArrayList m_CatalogRelatedFileList;
        private readonly string m_DirectoryName;
        /// <summary>
        /// This is the sum of FileSize over accepted entries only, because dropped duplicates are
        /// not counted and nothing here subtracts from it.
        /// </summary>
        private long m_TotalFileSize;

        internal SPSO12CatalogRelatedFileList(string directoryName)
        {
            SPSO12Log.Verbose("SPSO12CatalogRelatedFileList.SPSO12CatalogRelatedFileList() Entered");

            m_DirectoryName = directoryName;
            m_CatalogRelatedFileList = null;
            m_TotalFileSize = 0;

            SPSO12Log.Verbose("SPSO12CatalogRelatedFileList.SPSO12CatalogRelatedFileList() Exited");
        }

        public string DirectoryName
        {
            get
            {
                return m_DirectoryName;
            }
        }

        public int Count
        {
            get
            {
                if (null == m_CatalogRelatedFileList)
                {
                    return 0;
                }

                return m_CatalogRelatedFileList.Count;
            }
        }

        public ISPSO12CatalogRelatedFile this[int index]
        {
            get
            {
                if ((null == m_CatalogRelatedFileList) ||
                    (index < 0) ||
                    (index >= m_CatalogRelatedFileList.Count))
                {
                    SPSO12Log.Debug("SPSO12CatalogRelatedFileList.get_this[] m_CatalogRelatedFileList == null or parameter index Out of Range");
                    return null;
                }

                return (ISPSO12CatalogRelatedFile)m_CatalogRelatedFileList[index];
            }
        }

        public long TotalFileSize
        {
            get
            {
                return m_TotalFileSize;
            }
        }

        /// <summary>
        /// Scans the list in order for an entry whose directory flag and exact, case-sensitive name
        /// both match. A file and a directory with the same name are told apart here, while
        /// AddCatalogRelatedFile compares names only.
        /// </summary>
        internal bool CheckFileExist(string fileName, bool isDirectory)
        {
            SPSO12Log.Verbose("SPSO12CatalogRelatedFileList.CheckFileExist() Entered");

            bool isFileExist = false;

            int fileCount = (null == m_CatalogRelatedFileList) ? 0 : m_CatalogRelatedFileList.Count;

            for (int idx = 0; idx < fileCount; idx++)
            {
                ISPSO12CatalogRelatedFile catalogRelatedFile = m_CatalogRelatedFileList[idx] as ISPSO12CatalogRelatedFile;

                if (( catalogRelatedFile.IsDirectory == isDirectory ) &&
                    (catalogRelatedFile.FileName.Equals(fileName)))
                {
                    isFileExist = true;

                    SPSO12Log.Verbose("SPSO12CatalogRelatedFileList.CheckFileExist() Found fileName = {0}", fileName );
                    break;
                }
            }

            SPSO12Log.Verbose("SPSO12CatalogRelatedFileList.CheckFileExist() Entered");

            return isFileExist;
        }


        internal void AddCatalogRelatedFile( ISPSO12CatalogRelatedFile catalogRelatedFile )
        {
            SPSO12Log.Verbose("SPSO12CatalogRelatedFileList.AddCatalogRelatedFile() Entered");

            if (null == m_CatalogRelatedFileList)
            {
                SPSO12Log.Verbose("SPSO12CatalogRelatedFileList.AddCatalogRelatedFile() New ArrayList Object");

                m_CatalogRelatedFileList = ArrayList.Synchronized(new ArrayList());
            }

            bool isFileExist = false;
            // ical is the insertion index, and -1 means no position has been found yet. Only the
            // first entry that sorts after the new one sets it, so the new item lands before the
            // earliest such entry and after any entries that tie with it.
            int ical = -1;

            int idx = 0;
            // The scan keeps going after ical is set, because a duplicate name may sit later in
            // the list. idx is declared outside the loop so that it equals Count when no duplicate
            // breaks the loop early.
            for (; idx < m_CatalogRelatedFileList.Count; idx++)
            {
                ISPSO12CatalogRelatedFile existCatalogRelatedFile = m_CatalogRelatedFileList[idx] as ISPSO12CatalogRelatedFile;

                // The duplicate test uses FileName alone and ignores IsDirectory. The entry that
                // is already held is kept.
                if (catalogRelatedFile.FileName.Equals(existCatalogRelatedFile.FileName))
                {
                    isFileExist = true;
                    break;
                }
                else
                {
                    if (-1 == ical)
                    {
                        if (catalogRelatedFile.ChunkNumber < existCatalogRelatedFile.ChunkNumber)
                        {
                            ical = idx;
                        }
                        else if ((catalogRelatedFile.ChunkNumber == existCatalogRelatedFile.ChunkNumber) &&
                                    (catalogRelatedFile.ChunkOffset < existCatalogRelatedFile.ChunkOffset))
                        {
                            ical = idx;
                        }
                    }
                }
            }

            if (false == isFileExist)
            {
                // When no held entry sorts after the new one, it is appended at idx, which is
                // Count here. For example, with held entries (ChunkNumber, ChunkOffset) of (1,0),
                // (2,10) and (2,50), adding (2,20) sets ical to 2 because 20 < 50, which gives
                // (1,0), (2,10), (2,20), (2,50). Adding (3,0) finds no later entry and goes at
                // index 3.
                if (-1 == ical)
                {
                    ical = idx;
                }

                m_CatalogRelatedFileList.Insert(ical, catalogRelatedFile);
                m_TotalFileSize += catalogRelatedFile.FileSize;
            }
            else
            {
                SPSO12Log.Debug("SPSO12CatalogRelatedFileList.AddCatalogRelatedFile() Drop File Name = {0}",
                                                catalogRelatedFile.FileName);
            }

            SPSO12Log.Verbose("SPSO12CatalogRelatedFileList.AddCatalogRelatedFile() Exited");


        }
    }
}
