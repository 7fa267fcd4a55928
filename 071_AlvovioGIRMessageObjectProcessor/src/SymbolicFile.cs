using System;
using System.IO;

namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// File attributes read through Win32Manager, so "\\?\" paths work.
    /// </summary>
    public static class SymbolicFile
    {
        public static FileAttributes GetAttributes(string path)
        {
            return (FileAttributes)Win32Manager.GetFileAttributes(path);
        }
    }

    /// <summary>
    /// Size and times of a file, read through Win32Manager.FindFirstFile, so "\\?\" paths work.
    /// </summary>
    public sealed class SymbolicFileInfo
    {
        private readonly Win32Manager.WIN32_FIND_DATA data;

        public SymbolicFileInfo(string path)
        {
            IntPtr handle = Win32Manager.FindFirstFile(path, out data);
            // -1 is INVALID_HANDLE_VALUE, meaning no match; only the first match is kept, so a
            // wildcard path describes one file.
            if (handle == new IntPtr(-1)) throw new FileNotFoundException("File not found.", path);
            Win32Manager.FindClose(handle);
        }

        public long Length
        {
            // The two 32-bit halves join into one size: high 1 and low 16 give 4294967312 bytes.
            get { return ((long)data.nFileSizeHigh << 32) | data.nFileSizeLow; }
        }

        public DateTime CreationTime
        {
            get { return ToDateTime(data.ftCreationTime); }
        }

        public DateTime LastAccessTime
        {
            get { return ToDateTime(data.ftLastAccessTime); }
        }

        public DateTime LastWriteTime
        {
            get { return ToDateTime(data.ftLastWriteTime); }
        }

        private static DateTime ToDateTime(System.Runtime.InteropServices.ComTypes.FILETIME time)
        {
            // Both halves are made unsigned first, so a low word with its top bit set does not
            // sign-extend over the high word. The result is local time.
            return DateTime.FromFileTime(((long)(uint)time.dwHighDateTime << 32) | (uint)time.dwLowDateTime);
        }
    }

    /// <summary>
    /// Path parts taken from the text alone, so "\\?\" paths work.
    /// </summary>
    public static class SymbolicPath
    {
        public static string GetFileName(string path)
        {
            // With no separator the index is -1 and the whole path comes back; a trailing
            // separator gives an empty name.
            return path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        public static string GetDirectoryName(string path)
        {
            int last = path.LastIndexOfAny(new char[] { '\\', '/' });
            // "\\?\C:\a\b.txt" gives "\\?\C:\a"; a root such as "C:\" gives "C:" without its
            // separator.
            return last < 0 ? string.Empty : path.Substring(0, last);
        }
    }
}
