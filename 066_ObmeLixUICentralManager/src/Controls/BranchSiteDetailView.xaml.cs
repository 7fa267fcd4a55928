/*
 * A user control that exposes one branch site and a group collection as dependency properties, so
 * that its XAML can bind to both. The element that hosts the control supplies the values, for
 * example through bindings.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.CentralManager.Controls
{
    /// <summary>
    /// Interaction logic for BranchSiteDetailView.xaml
    /// </summary>
    public partial class BranchSiteDetailView : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Branch site properties
        /// </summary>
        public static readonly DependencyProperty BranchSiteProperty = DependencyProperty.Register("BranchSite", typeof(UIBranchSiteItem), typeof(BranchSiteDetailView));
        /// <summary>
        /// The property is registered without metadata, so its value is null until something
        /// assigns it. Bindings write through SetValue directly, so any code added to this setter
        /// would not run for bound updates.
        /// </summary>
        public UIBranchSiteItem BranchSite
        {
            get
            {
                return (UIBranchSiteItem)GetValue(BranchSiteProperty);
            }
            set
            {
                SetValue(BranchSiteProperty, value);
            }
        }

        /// <summary>
        /// All groups
        /// </summary>
        public static readonly DependencyProperty GroupsProperty = DependencyProperty.Register("Groups", typeof(CMCollection<UIBranchGroupItem>), typeof(BranchSiteDetailView));
        /// <summary>
        /// No default is registered for this property either, so it is null until assigned.
        /// </summary>
        public CMCollection<UIBranchGroupItem> Groups
        {
            get
            {
                return (CMCollection<UIBranchGroupItem>)GetValue(GroupsProperty);
            }
            set
            {
                SetValue(GroupsProperty, value);
            }
        }
        #endregion

        #region Constructor

        public BranchSiteDetailView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
