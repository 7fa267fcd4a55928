using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// The named (alternate) data streams of a file; the unnamed main stream is not listed.
    /// </summary>
    public sealed class FileStreams : IEnumerable
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WIN32_FIND_STREAM_DATA
        {
            public long StreamSize;
            /// <summary>
            /// 296 is MAX_PATH (260) plus 36, the size of cStreamName in the Win32 structure.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 296)]
            public string cStreamName;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr FindFirstStreamW(string lpFileName, int infoLevel, out WIN32_FIND_STREAM_DATA lpFindStreamData, uint dwFlags);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool FindNextStreamW(IntPtr hFindStream, out WIN32_FIND_STREAM_DATA lpFindStreamData);

        private readonly string path;
        private readonly List<StreamInfo> streams = new List<StreamInfo>();

        public FileStreams(string path)
        {
            this.path = path;
            WIN32_FIND_STREAM_DATA data;
            // Info level 0 is FindStreamInfoStandard, and the flags must be 0.
            IntPtr handle = FindFirstStreamW(path, 0, out data, 0);
            // On any failure, including a missing file, the list stays empty and nothing is
            // thrown.
            if (handle == new IntPtr(-1)) return;
            do
            {
                // Names come as ":name:$DATA"; "::$DATA" is the main stream.
                string[] parts = data.cStreamName.Split(':');
                // ":name:$DATA" splits to "", "name", "$DATA". The main stream gives an empty
                // second part.
                if (parts.Length > 1 && parts[1].Length > 0) streams.Add(new StreamInfo(path, parts[1]));
            } while (FindNextStreamW(handle, out data));
            // The find handle is closed only after the last FindNextStreamW.
            Win32Manager.FindClose(handle);
        }

        public int Count
        {
            get { return streams.Count; }
        }

        public StreamInfo this[string name]
        {
            // The match is exact and case-sensitive. The result is null when no stream has that
            // name.
            get { return streams.Find(s => s.Name == name); }
        }

        /// <summary>
        /// Lists a stream of that name; it is made when it is opened for writing.
        /// </summary>
        public void Add(string name)
        {
            // A name is never listed twice. Nothing is made on disk here.
            if (this[name] == null) streams.Add(new StreamInfo(path, name));
        }

        public IEnumerator GetEnumerator()
        {
            return streams.GetEnumerator();
        }
    }

    public sealed class StreamInfo
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFileW(string lpFileName, uint dwDesiredAccess, FileShare dwShareMode,
            IntPtr lpSecurityAttributes, FileMode dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        private readonly string path;

        internal StreamInfo(string path, string name)
        {
            this.path = path;
            Name = name;
        }

        public string Name { get; private set; }

        public FileStream Open(FileMode mode)
        {
            // FileMode.Open only reads. Every other mode opens for reading and writing, so Create
            // or OpenOrCreate can make the stream.
            FileAccess access = mode == FileMode.Open ? FileAccess.Read : FileAccess.ReadWrite;
            // These are GENERIC_READ and GENERIC_READ | GENERIC_WRITE.
            uint desired = access == FileAccess.Read ? 0x80000000u : 0xC0000000u;
            // FileMode values 1 to 5 equal CreateFile's creation dispositions, so mode is passed
            // as is. Other handles may read the stream but not write it.
            SafeFileHandle handle = CreateFileW(path + ":" + Name, desired, FileShare.Read, IntPtr.Zero, mode, 0, IntPtr.Zero);
            // The Win32 error is carried as the IOException's HRESULT.
            if (handle.IsInvalid) throw new IOException("Cannot open the stream " + Name + " of " + path, Marshal.GetHRForLastWin32Error());
            // The FileStream owns the handle; disposing it closes the stream.
            return new FileStream(handle, access);
        }
    }
}
