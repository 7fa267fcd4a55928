/*
 * Reads a file in successive fixed-size chunks, tracking progress in the SyncFileType passed by
 * ref, and can Base64-encode a chunk or delete the file. Callers repeat SyncFileReadData until it
 * returns null. Each call reopens the file, seeks to m_start and advances it by the number of
 * bytes read.
 */
using System;
using System.IO;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    class SyncFile
    {
        public byte[] SyncFileReadData(ref SyncFileType syncFile)
        {
            FileStream fs = new FileStream(syncFile.m_strFileName, FileMode.Open, FileAccess.Read);
            // Reset first so that a null return reports zero bytes read.
            syncFile.m_readSize = 0;
            if (fs.Length <= syncFile.m_start)
            {
                fs.Close();
                return null;
            }
            // The buffer is always m_maxSendSize long. On the last chunk only the first m_readSize
            // bytes are file data, and the rest stay zero.
            byte[] readBuf = new byte[syncFile.m_maxSendSize];
            BinaryReader br = new BinaryReader(fs);

            // This is true when at least a full chunk remains. For example, a 1000-byte file with
            // m_maxSendSize 400 yields reads of 400, 400 and 200, then null once m_start reaches
            // 1000.
            if (syncFile.m_maxSendSize - 1 < fs.Length - syncFile.m_start)
            {
                br.BaseStream.Position = syncFile.m_start;
                if ((syncFile.m_readSize = br.Read(readBuf, 0, syncFile.m_maxSendSize)) < 0)
                {
                    fs.Close();
                    return null;
                }
            }
            else
            {
                br.BaseStream.Position = syncFile.m_start;
                if ((syncFile.m_readSize = br.Read(readBuf, 0, (int)(fs.Length - syncFile.m_start))) < 0)
                {
                    fs.Close();
                    return null;
                }
            }

            syncFile.m_start += syncFile.m_readSize;

            fs.Close();

            return readBuf;
        }

        public string SyncFileReadDataWithBase64(ref SyncFileType syncFile)
        {
            byte[] readbyte = SyncFileReadData(ref syncFile);
            if (null == readbyte)
            {
                return null;
            }

            return Convert.ToBase64String(readbyte);
        }

        /// <summary>
        /// FileInfo.Delete does not throw when the file is already gone.
        /// </summary>
        public void DeleteFile(string fileName)
        {
            FileInfo fs = new FileInfo(fileName);

            fs.Delete();
        }
    }
}
