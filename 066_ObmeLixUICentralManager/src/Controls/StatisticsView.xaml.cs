/*
 * Code-behind for a user control that exposes a BranchSites dependency property holding a
 * collection of branch site items, so the control's markup can bind to it; the constructor only
 * loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.CentralManager.Controls
{
    /// <summary>
    /// Interaction logic for StatisticsView.xaml
    /// </summary>
    public partial class StatisticsView : UserControl
    {
        public StatisticsView()
        {
            InitializeComponent();
        }

        #region BranchSites
        /// <summary>
        /// Registered without metadata, so the default value is null and setting the property runs
        /// no change callback in this class.
        /// </summary>
        public static readonly DependencyProperty BranchSitesProperty = DependencyProperty.Register("BranchSites", typeof(CMCollection<UIBranchSiteItem>), typeof(StatisticsView));
        public CMCollection<UIBranchSiteItem> BranchSites
        {
            get { return (CMCollection<UIBranchSiteItem>)GetValue(BranchSitesProperty); }
            set { SetValue(BranchSitesProperty, value); }
        }

        #endregion
    }
}
