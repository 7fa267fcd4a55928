using System;
using System.Runtime.InteropServices;
using Alvovio.GIR.MessageObjectProcessor;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// Native calls of the restore controls: finding files with their reparse tags (the find calls
    /// of Win32Manager) and connecting to network shares.
    /// </summary>
    public sealed class Win32NativeManager : Win32Manager
    {
        private Win32NativeManager()
        {
        }

        public const int INVALID_HANDLE_VALUE = -1;
        public const uint IO_REPARSE_TAG_MOUNT_POINT = 0xA0000003;
        private const int RESOURCETYPE_DISK = 1;
        private const int CONNECT_INTERACTIVE = 0x8;
        private const int CONNECT_PROMPT = 0x10;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class NETRESOURCE
        {
            public int dwScope;
            public int dwType = RESOURCETYPE_DISK;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        /// <summary>Win32Manager.FindFirstFile, for callers that pass the find data by ref.</summary>
        public static IntPtr FindFirstFile(string lpFileName, ref WIN32_FIND_DATA lpFindFileData)
        {
            return Win32Manager.FindFirstFile(lpFileName, out lpFindFileData);
        }

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetAddConnection3(IntPtr hwndOwner, NETRESOURCE lpNetResource, string lpPassword, string lpUserName, int dwFlags);

        /// <summary>
        /// Connects to the share of path, asking the user for credentials over the given window
        /// when needed.
        /// </summary>
        public static bool ConnectToRemoteLocation(IntPtr hwndOwner, string path)
        {
            NETRESOURCE resource = new NETRESOURCE();
            resource.lpRemoteName = path;
            return WNetAddConnection3(hwndOwner, resource, null, null, CONNECT_INTERACTIVE | CONNECT_PROMPT) == 0;
        }
    }
}
