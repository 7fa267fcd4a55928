using System.IO;
using Microsoft.Win32.SafeHandles;

namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// Opens a file for reading and hands out its handle; the caller closes the handle.
    /// </summary>
    public sealed class UnmanagedFileLoader
    {
        private readonly FileStream stream;

        public UnmanagedFileLoader(string filename)
        {
            stream = new FileStream(filename.StartsWith(@"\\?\") ? filename.Substring(4) : filename,
                FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public SafeFileHandle GetHandle()
        {
            return stream.SafeFileHandle;
        }
    }
}
