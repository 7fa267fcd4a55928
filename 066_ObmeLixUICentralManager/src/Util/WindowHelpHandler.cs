/*
 * Opens a fixed help topic when its window receives the Win32 WM_HELP message. It does this by
 * hooking the window's message processing once the window has loaded.
 */
using System;
using System.Windows;
using System.Windows.Interop;

namespace ObmeLix.UI.CentralManager.Util
{
    public class WindowHelpHandler
    {
        Window window;
        string helpTopic;
        HwndSource hwndSource;
        const uint WM_HELP = 0x0053;

        public WindowHelpHandler(Window window, string helpTopic)
        {
            this.window = window;
            this.helpTopic = helpTopic;
            this.hwndSource = null;

            // The hook needs the native window source, which exists only after the window has
            // loaded.
            window.Loaded += new RoutedEventHandler(Window_Loaded);
        }

        void Window_Loaded(object sender, EventArgs e)
        {
            this.hwndSource = PresentationSource.FromVisual(window) as HwndSource;
            this.hwndSource.AddHook(MessageHook);
        }

        IntPtr MessageHook(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_HELP)
            {
                ShowHelp();
                // Marking the message handled stops further processing of it; zero is the return
                // value the hook passes back.
                handled = true;
            }
            return IntPtr.Zero;
        }

        public void ShowHelp()
        {
            HelpUtil.OpenHelpTopic(this.helpTopic);
        }

    }
}
