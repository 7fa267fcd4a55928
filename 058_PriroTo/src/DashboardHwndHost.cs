using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using WPFHelper;

using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace PriroTo
{
    /// <summary>
    /// DashboardHwndHost is a HWND container for central dashboard.
    /// </summary>
    /// In this class, some resources will be created when constructed, such as HWND.
    /// So when use it, make sure finally the system calls Dispose to free the resources.    
    class DashboardHwndHost : HwndHost
    {
        /// <summary>
        /// The handle of the central dashboard window. 
        /// </summary>
        private unsafe HWND__* hCentralDahsobard = null;

        /// <summary>
        /// The width of hosting container
        /// </summary>
        private int nWidth;

        /// <summary>
        /// The height of hosting container
        /// </summary>
        private int nHeight;

        /// <summary>
        /// The name of primary server
        /// </summary>
        private string primaryServer;

        /// <summary>
        /// The login username
        /// </summary>
        private string username;

        /// <summary>
        /// Logs only and leaves Handled unset, so other handlers on the same dispatcher still
        /// decide whether the exception is handled.
        /// </summary>
        private void OnUnhandledException(Object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            ExceptionLogger.LogException(e.Exception);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="width">The width of the container</param>
        /// <param name="height">The height of the container</param>
        /// <param name="server">The name of primary server</param>
        /// <param name="user">The login username</param>
        public DashboardHwndHost(int width, int height, string server, string user)
        {
            nWidth = width; nHeight = height; primaryServer = server; username = user;
            bool success = false;
            // If subscribing fails, the base host is disposed so a half-built instance does not
            // keep its resources; the exception still propagates to the caller.
            try
            {
                this.Dispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(this.OnUnhandledException);
                success = true;
            }
            finally
            {
                if(!success)
                {
                   base.Dispose(true); 
                }
            }
        }

        /// <summary>
        /// Return whether this hwnd host has any child. DashboardBridge uses this function to make a decision that what to show
        /// in this hwndhost, error page of dashboard page.
        /// </summary>
        public unsafe bool HasChild()
        {
            // A null handle means no central dashboard window is hosted, so the caller shows the
            // error page instead.
            return (hCentralDahsobard == null) ? false : true;
        }

        /// <summary>
        /// Creates the central dashboard's window as a child of hwndParent in the dashboard's
        /// own AppDomain.
        /// </summary>
        protected override unsafe HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            IntPtr handle = (IntPtr)CentralDashboardAdapter.InvokeDashEntryPoint("CreateDashboard",
                new object[] { hwndParent.Handle, nWidth, nHeight, primaryServer, username });
            hCentralDahsobard = (HWND__*)handle.ToPointer();
            return new HandleRef(this, handle);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            Util.DestroyWin32Window(hwnd.Handle);
        }
    }     
}
