/*
 * A user control that lists report items and opens a report window when the user clicks one. The
 * list box is bound once, in the constructor, to the list that ReportList returns. Callers
 * therefore fill that list rather than replace it. A plain List raises no change notifications, so
 * items added after the list box has rendered do not show up by themselves. On a single click, a
 * modal SingleReportWindow owned by OwnerWindow opens with the clicked item's report info, the
 * current branch id, the related item type and the parameter.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using ObmeLix.UI.Visualization.Detail;

namespace ObmeLix.UI.Visualization.DetailsWindow.PropertyPages
{
    /// <summary>
    /// Interaction logic for PropPage_RelatedReports.xaml
    /// </summary>
    public partial class PropPage_RelatedReports : UserControl
    {
        #region Public properties
        
        /// <summary>
        /// Read-only: it returns the same list instance that is bound as the list box's
        /// ItemsSource.
        /// </summary>
        public List<ReportItem> ReportList
        {
            get { return m_reportList; }
        }

        /// <summary>
        /// Must be set before any item can be clicked, because the click handler reads IsVisible on
        /// it and uses it as the owner of the report dialog.
        /// </summary>
        public Window OwnerWindow
        {
            get;
            set;
        }

        #endregion

        #region Private variables

        private List<ReportItem> m_reportList = new List<ReportItem>();

        #endregion

        #region Constructor

        public PropPage_RelatedReports()
        {
            InitializeComponent();
            listBox_ReportList.ItemsSource = ReportList;
        }
               
        #endregion

        #region Mouse click event handler

        /// <summary>
        /// Acts only when the sender is a Border whose Tag holds a ReportItem. Any other sender or
        /// Tag is ignored silently.
        /// </summary>
        private void listBoxItem_MouseLeftButtonDown(object objectSender, MouseButtonEventArgs eventArgs)
        {
            if (!OwnerWindow.IsVisible) // Owner window is closing
            {
                return;
            }

            // A double click delivers a second press with ClickCount 2, and that press is dropped
            // here. This keeps it to one dialog per double click.
            if (eventArgs.ClickCount != 1)
            {
                return;
            }

            var border = objectSender as Border;
            if (border == null)
            {
                return;
            }

            var rptItem = border.Tag as ReportItem;
            if (rptItem == null)
            {
                return;
            }

            SingleReportWindow wnd = new SingleReportWindow();
            wnd.SetReportInfo(rptItem.ReportInfo, MainViewModel.CurrentBranchId, rptItem.RelatedItemType, rptItem.ReportParam);
            wnd.Owner = OwnerWindow;
            // Blocks until the report window closes. Owning it to OwnerWindow keeps it in front of
            // that window.
            wnd.ShowDialog();
        }

        #endregion

        #region ReportItem class

        /// <summary>
        /// The item class to store report information.
        /// </summary>
        public class ReportItem
        {
            /// <summary>
            /// Report content
            /// </summary>
            public ReportInfo ReportInfo
            {
                get;
                set;
            }

            /// <summary>
            /// Related entity type
            /// </summary>
            public VisualizationItemType RelatedItemType
            {
                get;
                set;
            }

            /// <summary>
            /// Parameter of the report
            /// </summary>
            public object ReportParam
            {
                get;
                set;
            }
        }

        #endregion
    }
}
