/*
 * Lets the user pick a branch from a combo box and raises BranchFilterChanged when the selection
 * changes. The list comes from the branch navigation dispatcher, once at initialization and again
 * on each dispatcher notification, always through OnBranchParameterChanged, which mutes the change
 * event while the list is swapped.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    public partial class BranchFilter : UserControl
    {
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register(
            "BranchParameter",
            typeof(UIBranchParameter),
            typeof(BranchFilter),
            new FrameworkPropertyMetadata(UIBranchParameter.DefaultValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
            );

        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            // The setter hands the value to CentralModeUtil together with the combo box instead of
            // calling SetValue, while the getter reads the dependency property.
            set { CentralModeUtil.SetBranchParameter(this.ComboBox_BranchFilter, value); }
        }

        public BranchFilter()
        {
            InitializeComponent();
        }
        
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Subscribing before the first load means later branch-list changes also refresh the
            // combo. The static event is only held while the control is in the visual tree.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, OnBranchParameterChanged, () => ComboBox_BranchFilter.ItemsSource);
            OnBranchParameterChanged(BranchNavigationEventDispatcher.branchParameters);
        }

        private void OnBranchParameterChanged(UIBranchParameter[] branchParameters)
        {
            // Disabled first because the selection handler forwards only while IsEnabled is true,
            // so clearing and refilling raises no BranchFilterChanged; the null step forces a
            // rebind even when the same array comes back.
            ComboBox_BranchFilter.IsEnabled = false;
            ComboBox_BranchFilter.ItemsSource = null;
            ComboBox_BranchFilter.ItemsSource = branchParameters;
            ComboBox_BranchFilter.IsEnabled = true;
            if (ComboBox_BranchFilter.HasItems)
            {
                // Runs after re-enabling, so this selection does raise BranchFilterChanged; with
                // an empty array nothing is selected and nothing is raised.
                ComboBox_BranchFilter.SelectedIndex = 0;
            }
        }

        public event Action BranchFilterChanged;

        private void ComboBox_BranchFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ComboBox_BranchFilter.IsEnabled && BranchFilterChanged != null)
            {
                BranchFilterChanged();
            }
            // Marked handled so the routed SelectionChanged stops here instead of reaching
            // ancestors.
            e.Handled = true;
        }
    }
}
