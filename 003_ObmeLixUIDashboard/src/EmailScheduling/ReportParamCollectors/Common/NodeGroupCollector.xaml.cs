/*
 * Provides an optional node-group filter for report parameters, backed by a cache of group names
 * kept per branch. LoadGroups picks one of two static caches by the branch's parameter type. On a
 * cache miss it asks the service for the branch's groups, then refills the combo box and tries to
 * keep the previously shown name. SetParameters and GetParameters move the NodeGroup value between
 * a parameter list and the check box plus combo box, and an empty string means no group filter.
 * The caches are shared by every instance and are emptied only by ClearCache.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    public partial class NodeGroupCollector : System.Windows.Controls.UserControl, ICollectorControl
    {
        /// <summary>
        /// Static cache keyed by branch.Parameter, used when the branch parameter type is
        /// BranchGroup; shared across all collector instances.
        /// </summary>
        public static System.Collections.Generic.Dictionary<long, string[]> NodeGroups_BranchGroup = new System.Collections.Generic.Dictionary<long, string[]>();
        /// <summary>
        /// Static cache keyed by branch.Parameter for every other branch parameter type; kept apart
        /// so equal ids of different types don't collide.
        /// </summary>
        public static System.Collections.Generic.Dictionary<long, string[]> NodeGroups_SingleBranch = new System.Collections.Generic.Dictionary<long, string[]>();

        public NodeGroupCollector()
        {
            InitializeComponent();
        }

        #region ICollectorControl Members

        public void SetParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList)
        {
            string nodeGroup = paramList.GetValue(Util.ReportParameters.NodeGroup, Util.ReportParameterDefaultValues.NodeGroup);
            // A stored non-empty group name turns the filter on; an empty or default value leaves
            // it off.
            this.CheckBox_NodeGroup.IsChecked = !string.IsNullOrEmpty(nodeGroup);
            // Assigning SelectedItem only selects the name if it is already one of the combo box's
            // items.
            this.ComboBox_NodeGroup.SelectedItem = nodeGroup;
        }

        public void GetParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList)
        {
            // IsChecked is nullable (three-state check box), and an indeterminate state counts as
            // unchecked.
            bool isChecked = this.CheckBox_NodeGroup.IsChecked.HasValue ? this.CheckBox_NodeGroup.IsChecked.GetValueOrDefault() : false;
            string nodeGroup = this.ComboBox_NodeGroup.SelectedItem as string;
            // The key is written in both branches, so the list always carries NodeGroup; unchecked
            // or with no selection it becomes the empty string.
            if (isChecked && !string.IsNullOrEmpty(nodeGroup))
            {
                paramList.Add(Util.ReportParameters.NodeGroup, nodeGroup);
            }
            else
            {
                paramList.Add(Util.ReportParameters.NodeGroup, string.Empty);
            }
        }

        public bool VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, System.Windows.Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {   
            // No node-group check exists, so this step never blocks saving.
            controlToFocus = null;
			return true;
        }

        #endregion

        /// <summary>
        /// Clears the caches for every instance, so the next LoadGroups for any branch fetches from
        /// the service again.
        /// </summary>
        public static void ClearCache()
        {
            NodeGroups_BranchGroup.Clear();
            NodeGroups_SingleBranch.Clear();
        }

        public void LoadGroups(bool isBranchExist, CommunicationFoundation.TransferObject.BranchParameter branch)
        {
            // With no branch there are no groups to offer, so the control is hidden and the combo
            // box is left untouched.
            if (!isBranchExist)
            {
                this.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }

            System.Collections.Generic.Dictionary<long, string[]> branchGroups = branch.ParameterType == CommunicationFoundation.TransferObject.BranchParameterType.BranchGroup
                ? NodeGroups_BranchGroup
                : NodeGroups_SingleBranch;

            string[] groups = null;
            if (branchGroups.ContainsKey(branch.Parameter))
            {
                groups = branchGroups[branch.Parameter];
            }
            else
            {
                try
                {
                    // Groups are requested for this single branch, wrapped in a one-element array.
                    groups = CommunicationFoundation.Client.ServiceManager.ASDB.GetNodeGroups(new CommunicationFoundation.TransferObject.BranchParameter[] { branch });
                }
                catch (System.Exception exception)
                {
                    ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(exception);
                }
                // The entry is added even when the call threw, with a null value. Later loads of
                // the same key then find it in the cache and show no groups until ClearCache runs.
                branchGroups.Add(branch.Parameter, groups);
            }

            // The text is read before Clear because clearing the items drops the current selection
            // and text.
            string previousNodeGroup = this.ComboBox_NodeGroup.Text;
            this.ComboBox_NodeGroup.Items.Clear();

            bool isItemToSelectFound = false;
            if (groups != null && groups.Length > 0)
            {
                foreach (string group in groups)
                {
                    this.ComboBox_NodeGroup.Items.Add(group);
                    // Exact, case-sensitive string match against the name shown before the reload.
                    if (group == previousNodeGroup)
                    {
                        isItemToSelectFound = true;
                    }
                }

                if (isItemToSelectFound)
                {
                    this.ComboBox_NodeGroup.Text = previousNodeGroup;
                }
                else if (this.ComboBox_NodeGroup.HasItems)
                {
                    // The previous name is gone, so the first group is shown and the filter is
                    // switched off to avoid using a group nobody chose. Example: previous "A", new
                    // groups "B","C" selects "B", unchecked.
                    this.ComboBox_NodeGroup.SelectedIndex = 0;
                    this.CheckBox_NodeGroup.IsChecked = false;
                }
            }

            // A null or empty group list leaves the cleared combo box with no items, so the
            // control collapses.
            this.Visibility = this.ComboBox_NodeGroup.HasItems
                ? System.Windows.Visibility.Visible
                : System.Windows.Visibility.Collapsed;
        }
    }
}
