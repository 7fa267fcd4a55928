/*
 * Shows a branch filter as a drop-down menu under a text box and publishes the chosen branch group
 * or single branch site. LoadBranches rebuilds the menu from the server lists, then reselects the
 * prior choice or falls back to the first entry. Every selection, whether by click, reload or
 * Reset, goes through OnBranchFilterChanged. That method keeps the one checked item in
 * _lastSelectedBranchMenuItem, which CurrentBranchParameter reads to build the query parameter. It
 * fires the dispatcher event and, once the control is loaded, BranchFilterChanged. Branches must
 * load before node groups because the node group query uses that selection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    /// <summary>
    /// Interaction logic for GlobalBranchFilter.xaml
    /// </summary>
    public partial class GlobalBranchFilter : UserControl
    {
        public static readonly DependencyProperty FilterNameProperty =
            DependencyProperty.Register("FilterName", typeof(string), typeof(GlobalBranchFilter));

        public string FilterName
        {
            get { return (string)GetValue(FilterNameProperty); }
            set { SetValue(FilterNameProperty, value); }
        }

        /// <summary>
        /// Holds the group items at top level, followed by one submenu that lists every branch
        /// site.
        /// </summary>
        private ContextMenu _branchContextMenu;
        /// <summary>
        /// The currently checked item, null until the first selection; its Tag, a BranchGroup or
        /// BranchSite, decides CurrentBranchParameter.
        /// </summary>
        private MenuItem _lastSelectedBranchMenuItem = null;
        #region ctor & event handlers
        public GlobalBranchFilter()
        {
            // Created before InitializeComponent so it already exists if LoadBranches runs during
            // initialization. The placement target is set afterwards because TextBox_Branch exists
            // only once the markup is loaded.
            _branchContextMenu = new ContextMenu
            {
                Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom
            };
            InitializeComponent();
            _branchContextMenu.PlacementTarget = TextBox_Branch;
        }

        private void StackPanel_Branch_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _branchContextMenu.IsOpen = true;
            // Marks the press handled so it routes no further once the menu is open.
            e.Handled = true;
        }
        
        private void This_Initialized(object sender, EventArgs e)
        {
            // Order matters: LoadBranches sets the selection that LoadGlobalNodeGroups queries
            // with.
            LoadBranches();
            LoadGlobalNodeGroups();
        }

        /// <summary>
        /// Raised only when the control is loaded; selections made before that reach listeners
        /// solely through the dispatcher event.
        /// </summary>
        public event EventHandler BranchFilterChanged;

        #endregion

        #region private methods

        /// <summary>
        /// WPF menu headers treat an underscore as an access-key marker, so names are escaped by
        /// doubling it and unescaped by halving doubled pairs. For example, "Site_A" becomes
        /// "Site__A" and back again. Null or empty input is returned unchanged.
        /// </summary>
        private string ConvertMnemonicString(string str, bool isNormalText)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            if (isNormalText)
            {
                return str.Replace("_", "__");
            }
            else
            {
                return str.Replace("__", "_");
            }
        }

        /// <summary>
        /// Starts from the all-branch group and overrides it from the checked item's Tag. A
        /// BranchGroup keeps the GROUP type with its own ID and name, and a BranchSite switches to
        /// BRANCH with the site's ID and name. With nothing checked, the all-branch default is
        /// returned.
        /// </summary>
        public BranchNavigation.UIBranchParameter CurrentBranchParameter
        {
            get
            {
                BranchNavigation.UIBranchParameter branchParameter = new BranchNavigation.UIBranchParameter();
                branchParameter.ParameterType = BranchParameterType.GROUP;
                branchParameter.Parameter = BranchUtil.GroupId_AllBranchSites;
                branchParameter.Name = Resource.WPFDashboard.BranchGroup_All;

                if (_lastSelectedBranchMenuItem == null)
                {
                    return branchParameter;
                }

                var branchGroup = _lastSelectedBranchMenuItem.Tag as BranchGroup;

                if (branchGroup != null)
                {
                    branchParameter.Parameter = branchGroup.ID;
                    branchParameter.Name = branchGroup.Name;
                }

                var branchSite = _lastSelectedBranchMenuItem.Tag as BranchSite;

                if (branchSite != null)
                {
                    branchParameter.ParameterType = BranchParameterType.BRANCH;
                    branchParameter.Parameter = branchSite.ID;
                    branchParameter.Name = branchSite.Name;
                }

                return branchParameter;
            }
        }

        #endregion

        #region public methods
        public void LoadBranches()
        {
            // Captured before the menu is cleared, so the same group or site can be reselected
            // from the fresh items.
            BranchParameter branchParameter = (BranchParameter)this.CurrentBranchParameter;
            MenuItem menuItemToSelect = null;

            var branchGrpList = new ArrayList();
            _branchContextMenu.Items.Clear();

            // Two built-in groups lead the menu, all sites and then ungrouped sites, each filled
            // by its own server call; server-defined groups follow them.
            BranchGroup allBranchGroup = new BranchGroup()
            {
                ID = BranchUtil.GroupId_AllBranchSites,
                Name = Resource.WPFDashboard.BranchGroup_All,
                Description = Resource.WPFDashboard.BranchGroup_All_Description,
            };
            allBranchGroup.BranchSites = ServiceManager.ASDB.GetBranchSites();

            branchGrpList.Add(allBranchGroup);

            var unGroupBranchGroup = new BranchGroup()
            {
                ID = BranchUtil.GroupId_Ungrouped,
                Name = Resource.WPFDashboard.BranchGroup_Ungrouped,
                Description = Resource.WPFDashboard.BranchGroup_Ungrouped_Description
            };
            unGroupBranchGroup.BranchSites = ServiceManager.ASDB.GetUngroupedBranchSites();

            branchGrpList.Add(unGroupBranchGroup);

            branchGrpList.AddRange(ServiceManager.ASDB.GetBranchGroups());
            foreach (BranchGroup item in branchGrpList)
            {
                var branchMenuItem = new MenuItem();
                branchMenuItem.Tag = item;

                // Groups with a non-negative ID are shown in angle brackets, so ID 5 named East
                // shows as <East>; negative IDs show the bare name.
                string branchName = item.ID >= 0 ? string.Format("<{0}>", item.Name) : item.Name;
                branchMenuItem.Header = ConvertMnemonicString(branchName, true);
                branchMenuItem.PreviewMouseLeftButtonDown += (sender, e) =>
                        {
                            this.OnBranchFilterChanged(sender as MenuItem);
                        };

                _branchContextMenu.Items.Add(branchMenuItem);

                // Only a GROUP selection can match here, by ID; BRANCH selections are matched in
                // the site loop below.
                if (branchParameter.ParameterType == BranchParameterType.GROUP && branchParameter.Parameter == item.ID)
                {
                    menuItemToSelect = branchMenuItem;
                }
            }

            // Parent submenu for single sites; it has no Tag and no click handler, so it cannot
            // itself become the selection.
            MenuItem selectBranchGroupMenuItem = new MenuItem();
            selectBranchGroupMenuItem.Header = Resource.WPFDashboard.BranchSelectSingle;
            _branchContextMenu.Items.Add(selectBranchGroupMenuItem);

            BranchSite[] branches = ServiceManager.ASDB.GetBranchSites();

            foreach (BranchSite branch in branches)
            {
                var branchMenuItem = new MenuItem();
                branchMenuItem.Tag = branch;
                branchMenuItem.Header = ConvertMnemonicString(branch.Name, true);
                branchMenuItem.PreviewMouseLeftButtonDown += (sender, e) =>
                        {
                            this.OnBranchFilterChanged(sender as MenuItem);
                        };
                selectBranchGroupMenuItem.Items.Add(branchMenuItem);

                if (branchParameter.ParameterType == BranchParameterType.BRANCH && branchParameter.Parameter == branch.ID)
                {
                    menuItemToSelect = branchMenuItem;
                }
            }

            // If the prior choice no longer exists, fall back to the first item, the all-branch
            // group.
            if (menuItemToSelect == null && _branchContextMenu.HasItems)
            {
                menuItemToSelect = _branchContextMenu.Items[0] as MenuItem;
            }

            // The new items are fresh objects, so this always differs from the old checked item
            // and re-publishes the selection even when the same group is reselected.
            OnBranchFilterChanged(menuItemToSelect);
        }
        private void OnBranchFilterChanged(MenuItem branchFilterMenuItem)
        {
            // Skipping null and the already-checked item prevents repeat events for the same
            // choice.
            if (branchFilterMenuItem == null || branchFilterMenuItem == _lastSelectedBranchMenuItem)
            {
                return;
            }

            if (_lastSelectedBranchMenuItem != null)
            {
                _lastSelectedBranchMenuItem.IsChecked = false;
            }

            branchFilterMenuItem.IsChecked = true;
            _lastSelectedBranchMenuItem = branchFilterMenuItem;

            // FilterName is the displayed header with escaping undone, so a group name keeps its
            // angle brackets.
            string tagStr = ConvertMnemonicString(branchFilterMenuItem.Header as string, false);

            if (this.FilterName != tagStr)
            {
                this.FilterName = tagStr;
            }

            // Stays null if the Tag is neither type. A group selection carries all its sites and
            // its ID, while a site selection carries just that one site.
            BranchSelection newSelection = null;
            var branchGroup = branchFilterMenuItem.Tag as BranchGroup;
            if (branchGroup != null)
            {
                newSelection = new BranchSelection
                {
                    GroupName = branchGroup.Name,
                    SelectionType = BranchParameterType.GROUP,
                    SelectedBranches = branchGroup.BranchSites,
                    GroupID = branchGroup.ID
                };
            }


            var branchSite = branchFilterMenuItem.Tag as BranchSite;
            if (branchSite != null)
            {
                newSelection = new BranchSelection
                {
                    SelectionType = BranchParameterType.BRANCH,
                    SelectedBranches = new BranchSite[] { branchSite }
                };
            }

            BranchNavigationEventDispatcher.FireBranchParameterSelectionEvent(newSelection);

			//we need make sure this function will not be called in the constructor of this class.
            if (this.IsLoaded && BranchFilterChanged != null)
            {
                BranchFilterChanged(this, EventArgs.Empty);
            }
        }

        public void LoadGlobalNodeGroups()
        {
            try
            {
                // Queries node groups for the current selection. On failure the error is logged
                // and GlobalGroups keeps its previous value.
                NodeGroupBox.GlobalGroups = ServiceManager.ASDB.GetNodeGroups(new BranchParameter[] { (BranchParameter)this.CurrentBranchParameter });
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogException(ex);
            }
        }

        public void Reset()
        {
            if (!_branchContextMenu.HasItems)
            {
                return;
            }

            MenuItem defaultMenuItem = _branchContextMenu.Items[0] as MenuItem;

            // Clearing the tracked item when the default is already checked defeats the same-item
            // guard in OnBranchFilterChanged, forcing the selection to be published again.
            if (defaultMenuItem == this._lastSelectedBranchMenuItem)
            {
                this._lastSelectedBranchMenuItem = null;
            }

            this.OnBranchFilterChanged(defaultMenuItem);
        }

        #endregion
    }
}
