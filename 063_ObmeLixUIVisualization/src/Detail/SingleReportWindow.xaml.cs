/*
 * Hosts one native report view inside a WPF window. SetReportInfo must run first, because it
 * builds a ReportViewHost and stores the report parameters in it. When the window loads, its Win32
 * handle is registered with the dashboard agent as owner, the previous owner is kept, and the host
 * is added to the grid. Adding the host makes WPF call BuildWindowCore, which creates the native
 * view under the host's parent handle. On unload the old owner is restored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Interop;

using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Detail
{
    /// <summary>
    /// Interaction logic for SingleReportWindow.xaml
    /// </summary>
    public partial class SingleReportWindow : Window
    {
        ReportViewHost m_reportViewHost;
        IntPtr m_oldWin32OwnerWindow = IntPtr.Zero;

        public SingleReportWindow()
        {
            InitializeComponent();
        }

        public void SetReportInfo(ReportInfo reportInfo, long branchId, VisualizationItemType itemType, object param)
        {
            // The host is created here but only placed in the visual tree on Loaded, so without
            // this call Loaded has no host to add.
            m_reportViewHost = new ReportViewHost();
            m_reportViewHost.SetReportInfo(
                this, // report view host needs to know the window for showing error messages
                reportInfo,
                branchId,
                itemType,
                param);
        }

        /// <summary>
        /// Loaded runs after the window has a Win32 handle, so ownerHelper.Handle is valid here.
        /// </summary>
        private void This_Loaded(object sender, RoutedEventArgs e)
        {

            WindowInteropHelper ownerHelper = new WindowInteropHelper(this);
            // The previous owner is saved so This_Unloaded can restore it once this window goes
            // away.
            m_oldWin32OwnerWindow = MainViewModel.DashboardAgent.GetWin32OwnerWindow();
            MainViewModel.DashboardAgent.SetWin32OwnerWindow(ownerHelper.Handle);

            ReportGrid.Children.Add(m_reportViewHost);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void This_Unloaded(object sender, RoutedEventArgs e)
        {
            MainViewModel.DashboardAgent.SetWin32OwnerWindow(m_oldWin32OwnerWindow);
        }

        private class ReportViewHost : HwndHost
        {
            /// <summary>
            /// Marks the window as a visible child, the style a hosted Win32 window needs to sit
            /// inside its parent.
            /// </summary>
            private const int
              WS_VISIBLE = 0x10000000,
              WS_CHILD = 0x40000000;

            Window m_ownerWindow;
            IntPtr m_reportView = IntPtr.Zero;
            ReportInfo m_reportInfo;
            /// <summary>
            /// Stays -1 until SetReportInfo supplies a real branch id.
            /// </summary>
            long m_branchId = -1;
            VisualizationItemType m_itemType;
            object m_param;

            public ReportViewHost()
            {
                this.HorizontalAlignment = HorizontalAlignment.Stretch;
                this.VerticalAlignment = VerticalAlignment.Stretch;
            }

            public void SetReportInfo(Window ownerWindow, ReportInfo reportInfo, long branchId, VisualizationItemType itemType, object param)
            {
                m_ownerWindow = ownerWindow;
                m_reportInfo = reportInfo;
                m_branchId = branchId;
                m_itemType = itemType;
                m_param = param;
            }

            protected override HandleRef BuildWindowCore(HandleRef hwndParent)
            {
                string branchName = "";
                // A linear search for the branch name; if no branch matches, an empty name is
                // passed to the agent.
                foreach (BranchInfo branch in MainViewModel.Branches)
                {
                    if (branch.BranchId == m_branchId)
                    {
                        branchName = branch.BranchName;
                        break;
                    }
                }

                m_reportView = MainViewModel.DashboardAgent.CreateReportView(hwndParent.Handle, m_reportInfo, m_branchId, branchName, m_itemType, m_param);

                // A zero handle means the agent failed to create the view. The user is told, and a
                // blank white child window is created so the host still returns a real handle to
                // WPF.
                if (m_reportView == IntPtr.Zero)
                {
                    MessageBox.Show(
                        m_ownerWindow,
                        Dashboard.Resource.WPFDashboard.Visualization_SingleReportWindow_ErrMsg_FailedToLaunchReport,
                        m_ownerWindow.Title,
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);

                    HwndSource emptyReportView = new HwndSource(0, (WS_VISIBLE | WS_CHILD), 0, 0, 0, "EmptyReportView", hwndParent.Handle);
                    emptyReportView.CompositionTarget.BackgroundColor = Colors.White;
                    m_reportView = emptyReportView.Handle;
                }

                return new HandleRef(this, m_reportView);
            }

            protected override void DestroyWindowCore(HandleRef hwnd)
            {
                m_reportView = IntPtr.Zero;
            }
        }
    }
}
