using System;
using System.Runtime.InteropServices;

namespace Alvovio.UI.Controls
{
    /// <summary>Windows messages sent straight to a control's window.</summary>
    internal static class UnManagedMethods
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessageWin32(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Where there is no user32 (Mono on Linux) nothing answers the message and the result
        /// is 0.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return 0;
            }
            return SendMessageWin32(hWnd, msg, wParam, lParam);
        }
    }
}
