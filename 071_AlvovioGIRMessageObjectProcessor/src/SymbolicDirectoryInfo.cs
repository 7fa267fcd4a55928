/*
 * Wraps one path string and works on it through Win32 calls. Attributes are read and written
 * directly on the path. Exists delegates to SymbolicDirectory.Exists. Create builds each missing
 * level: local paths go through "\\?\" CreateDirectory calls, while paths that start with "\\"
 * walk down from the share using DirectoryInfo.
 */
using System;
using System.IO;
namespace Alvovio.GIR.MessageObjectProcessor
{
    public sealed class SymbolicDirectoryInfo
    {
        string path = String.Empty;

        public SymbolicDirectoryInfo(string path)
        {
            this.path = path;
        }

        public FileAttributes Attributes
        {
            get
            {
                // If the Win32 call fails, it returns INVALID_FILE_ATTRIBUTES (all bits set),
                // which appears here as every flag being set.
                return (FileAttributes)Win32Manager.GetFileAttributes(path);
            }
            set
            {
                Win32Manager.SetFileAttributes(path, (uint)value);
            }
        }

        public bool Exists
        {
            get
            {
                return SymbolicDirectory.Exists(path);
            }
        }

        public void Create()
        {
            // For example, "\\srv\share\a\b" becomes "srv\share\a\b", which splits into [srv,
            // share, a, b].
            string directoryWithPrefix = path.TrimStart(new char[] { '\\', '?' });
            string[] subDirectorys = directoryWithPrefix.Split('\\');
            string prefix = string.Empty;

            // Non-UNC paths get the same level-by-level "\\?\" creation as
            // SymbolicDirectory.CreateDirectory, and the result of each call is ignored.
            if (!path.StartsWith(@"\\"))
            {
                prefix = String.Format("\\\\?\\{0}", subDirectorys[0]);
                for (int i = 1; i < subDirectorys.Length; i++)
                {
                    prefix = prefix + "\\" + subDirectorys[i];
                    Win32Manager.CreateDirectory(prefix, IntPtr.Zero);
                }
            }
            else
            {
                // Rebuilds "\\srv\share" from the first two segments, so the path needs at least
                // two; the share itself is never created.
                prefix = String.Format("{0}\\\\{1}\\{2}", prefix, subDirectorys[0], subDirectorys[1]);

                DirectoryInfo info = new DirectoryInfo(prefix);

                for (int i = 2; i < subDirectorys.Length; i++)
                {
                    // Only missing levels are created; for "\\srv\share\a\b", it creates "a" and
                    // then "b" under the share.
                    if (!Directory.Exists(info.FullName + "\\" + subDirectorys[i]))
                    {
                        info = info.CreateSubdirectory(subDirectorys[i]);
                    }
                    else
                    {
                        info = new DirectoryInfo(prefix + "\\" + subDirectorys[i]);
                    }
                    prefix = prefix + "\\" + subDirectorys[i];

                }

            }
        }
    }
}
