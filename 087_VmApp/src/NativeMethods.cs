/*
 * P/Invoke declarations for reading and writing a window's GWL_STYLE bits. Masking out
 * WS_MAXIMIZEBOX or WS_MINIMIZEBOX and writing the value back removes that title-bar button.
 */
using System;
using System.Runtime.InteropServices;

namespace VmApp
{
    internal static class NativeMethods
    {
        public const int GWL_STYLE = -16;
        public const int WS_MAXIMIZEBOX = 0x10000;
        public const int WS_MINIMIZEBOX = 0x20000;

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
