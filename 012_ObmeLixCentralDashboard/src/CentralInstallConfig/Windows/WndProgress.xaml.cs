/*
 * Progress window whose title, message and bar are driven from outside through its setters. A
 * message hook, added once the native window exists, answers every hit test itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.ConstrainedExecution;
using System.Windows.Interop;
using System.Runtime.Remoting.Messaging;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Windows
{
    /// <summary>
    /// Interaction logic for WndProgress.xaml
    /// </summary>
    public partial class WndProgress : Window
    {
        private const int WM_NCHITTEST = 0x84;

        public WndProgress()
        {
            InitializeComponent();   
        }

        /// <summary>
        /// The HwndSource exists only after the native window is created, so the hook cannot be
        /// added earlier than this.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                source.AddHook(WndProc);
            }
        }

        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_NCHITTEST:
                    handled = true;
                    // In the Win32 hit-test codes, 2 is HTCAPTION, so every point reports as
                    // caption and the window can be dragged from anywhere.
                    return new IntPtr(2);
            }

            return IntPtr.Zero;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public void SetTitle(string title)
        {
            lblTitle.Content = title; //progress window title
        }

        public void SetMessage(string msg)
        {
            this.txtBlockMessage.Text = msg;  // wizard control message        
        }

        /// <summary>
        /// Resets the bar to the range 0 to steps with value 0; SetTotalSteps(4) followed by
        /// SetCurrentValue(1), for example, shows a quarter filled.
        /// </summary>
        public void SetTotalSteps(int steps)
        {
            pbProgressBar.Minimum = 0;
            pbProgressBar.Maximum = steps;
            pbProgressBar.Value = 0;
        }

        public void SetCurrentValue(int val)
        {
            pbProgressBar.Value = val;
        }
    }
}
