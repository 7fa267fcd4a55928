using System;
using System.IO;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// Copies restored files out of a mounted recovery point; a copy in progress can be cancelled.
    /// </summary>
    public sealed class FileCopyTools
    {
        private volatile bool cancelled;

        /// <summary>
        /// Copies the file and its modification time. Without overwrite an existing destination
        /// throws IOException; a cancelled copy removes the partial file and throws
        /// OperationCanceledException.
        /// </summary>
        public void XCopyFile(string source, string destination, bool overwrite)
        {
            cancelled = false;
            source = Plain(source);
            destination = Plain(destination);
            if (!overwrite && File.Exists(destination)) throw new IOException("The file " + destination + " already exists.");
            using (FileStream input = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream output = new FileStream(destination, FileMode.Create, FileAccess.Write))
            {
                byte[] buffer = new byte[65536];
                int read;
                while (!cancelled && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                }
            }
            if (cancelled)
            {
                File.Delete(destination);
                throw new OperationCanceledException("The copy of " + source + " was cancelled.");
            }
            File.SetLastWriteTimeUtc(destination, File.GetLastWriteTimeUtc(source));
        }

        public void Cancel()
        {
            cancelled = true;
        }

        private static string Plain(string path)
        {
            return path.StartsWith(@"\\?\") ? path.Substring(4) : path;
        }
    }
}
