using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using WPFHelper;

namespace PriroTo
{
    /// <summary>
    /// DashboardWndCreator is used to create dashboard page. The thread synchronization are done in
    /// this class. The dashboard page is created in a new thread, and the parent window is
    /// notified by a message when the creation has completed or failed.
    /// </summary>
    partial class DashboardWndCreator : Window
    {
        IntPtr m_parentWnd;
        String m_primaryServer;
        String m_userName;

        public DashboardWndCreator(IntPtr parent, String primaryServer, String userName)
        {
            m_parentWnd = parent;
            m_primaryServer = primaryServer;
            m_userName = userName;
        }

        public void Run()
        {
            // The dashboard UI needs its own STA thread because WPF objects require a
            // single-threaded apartment; this call returns immediately.
            Thread newThread = new Thread(CreatorThread);
            newThread.ApartmentState = ApartmentState.STA;
            newThread.Start(this);
        }

        /// <summary>
        /// Body of the creator thread: it becomes the dashboard's host thread, creates the page
        /// from its own dispatcher and then runs that dispatcher for the dashboard's lifetime.
        /// </summary>
        private static void CreatorThread(object data)
        {
            DashboardWndCreator creator = (DashboardWndCreator)data;
            DashboardBridgeFacade.SetHostThread(Thread.CurrentThread);
            Dispatcher.CurrentDispatcher.BeginInvoke(new VoidDelegate(creator.CreatorDelegate));
            Dispatcher.Run();
        }

        private unsafe void CreatorDelegate()
        {
            // The parent learns the outcome only through the message sent below, so every path
            // must send exactly one of the two messages.
            IntPtr newDashWnd = DashboardBridgeFacade.CreateBrigdePage(m_parentWnd, m_primaryServer, m_userName);
            if(newDashWnd != IntPtr.Zero)
            {
                // SendMessageW blocks this thread until the parent window has processed the
                // message; 5121 carries the new window handle as lParam.
                Win32.SendMessageW((HWND__*)m_parentWnd.ToPointer(), 5121, 0, newDashWnd.ToPointer());
            }
            else
            {
                // 5122 tells the parent that creation failed, with no handle attached.
                Win32.SendMessageW((HWND__*)m_parentWnd.ToPointer(), 5122, 0, null);
            }
        }
    }
}
