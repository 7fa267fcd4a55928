// Stand-in for the SharePoint content-database reader COM objects (SharePointDatabaseReader and
// SharePointObject), which are not in the code base and whose coclasses Mono cannot activate.
// A content database is read from a folder: the folder beside the database's .mdf file that is
// named after it without the extension (WSS_Content.mdf -> WSS_Content/). Its subfolders are the
// SharePoint folders and its files the documents; an item's name is its path as segments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alvovio.ELNETEC.SharePoint.Interop
{
    public interface SharePointDatabaseReader
    {
        void Open(string dbName, string dbMdfFullPath, string dbMetaDataFolder, string dbMetaDataFile, int isV3);
        SharePointObject FindFirstSpsObject(ref object fullPath, uint flag);
        SharePointObject FindNextSpsObject();
        void FindSpsObjectClose();
        SharePointObject GetSpsObject(string objectFullPath);
    }

    public interface SharePointObject
    {
        void Open();
        object Name();
        DateTime ModificationTime();
        long Size();
        uint IsFolder();
        uint Type();
        uint ServerTemplate();
        void Close();
        uint Read(uint sizeIn, ref byte buffer);
        int IsRetrievable();
    }

    public class SharePointDatabaseReaderClass : SharePointDatabaseReader
    {
        private string root;
        private Queue<SharePointObject> found = new Queue<SharePointObject>();

        public void Open(string dbName, string dbMdfFullPath, string dbMetaDataFolder, string dbMetaDataFile, int isV3)
        {
            string folder = Path.Combine(Path.GetDirectoryName(dbMdfFullPath), Path.GetFileNameWithoutExtension(dbMdfFullPath));
            if (!Directory.Exists(folder)) throw new IOException("The content database " + dbName + " cannot be read from " + folder);
            root = folder;
        }

        /// <summary>
        /// Lists the children of the folder named by fullPath (its segments as a string array;
        /// anything else names the top).
        /// </summary>
        public SharePointObject FindFirstSpsObject(ref object fullPath, uint flag)
        {
            string[] segments = fullPath as string[] ?? new string[0];
            string folder = Path.Combine(new[] { root }.Concat(segments).ToArray());
            found = new Queue<SharePointObject>(Directory.GetFileSystemEntries(folder).OrderBy(p => p, StringComparer.Ordinal)
                .Select(p => (SharePointObject)new SharePointObjectClass(p, segments.Concat(new[] { Path.GetFileName(p) }).ToArray())));
            return FindNextSpsObject();
        }

        public SharePointObject FindNextSpsObject()
        {
            return found.Count > 0 ? found.Dequeue() : null;
        }

        public void FindSpsObjectClose()
        {
            found.Clear();
        }

        public SharePointObject GetSpsObject(string objectFullPath)
        {
            string[] segments = objectFullPath.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            string path = Path.Combine(new[] { root }.Concat(segments).ToArray());
            return File.Exists(path) || Directory.Exists(path) ? new SharePointObjectClass(path, segments) : null;
        }
    }

    public class SharePointObjectClass : SharePointObject
    {
        private readonly string path;
        private readonly string[] name;
        private FileStream content;

        internal SharePointObjectClass(string path, string[] name)
        {
            this.path = path;
            this.name = name;
        }

        public void Open() { content = File.OpenRead(path); }
        public object Name() { return name.Clone(); }
        public DateTime ModificationTime() { return Directory.Exists(path) ? Directory.GetLastWriteTime(path) : File.GetLastWriteTime(path); }
        public long Size() { return Directory.Exists(path) ? 0 : new FileInfo(path).Length; }
        public uint IsFolder() { return Directory.Exists(path) ? 1u : 0u; }
        public uint Type() { return IsFolder(); }
        public uint ServerTemplate() { return 0; }
        public int IsRetrievable() { return File.Exists(path) ? 1 : 0; }

        public void Close()
        {
            if (content != null) content.Dispose();
            content = null;
        }

        /// <summary>
        /// Fills sizeIn bytes from buffer on (the first element of the caller's array).
        /// </summary>
        public unsafe uint Read(uint sizeIn, ref byte buffer)
        {
            byte[] chunk = new byte[sizeIn];
            int read = content.Read(chunk, 0, chunk.Length);
            fixed (byte* target = &buffer)
            {
                for (int i = 0; i < read; i++) target[i] = chunk[i];
            }
            return (uint)read;
        }
    }
}
