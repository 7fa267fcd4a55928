using System.Runtime.InteropServices;

namespace WPFHelper
{
    /// <summary>
    /// A native window handle as the bridge passes it to user32.
    /// </summary>
    public struct HWND__
    {
        public int unused;
    }

    /// <summary>
    /// The user32 calls of the bridge.
    /// </summary>
    public static unsafe class Win32
    {
        [DllImport("user32.dll")]
        public static extern nint SendMessageW(HWND__* hWnd, uint msg, nuint wParam, void* lParam);
    }
}
