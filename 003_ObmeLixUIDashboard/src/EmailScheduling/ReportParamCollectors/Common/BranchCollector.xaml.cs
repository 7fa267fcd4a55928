/*
 * A WPF user control that holds the branch choice, a site or a group, for a report's parameter
 * list. SetParameters reads the branch type and ID from the list, and GetParameters writes them
 * back. The group and site lists are static, so every instance shares them. The static constructor
 * seeds the lists, and LoadBranchList refills them under a lock. The Select button opens a dialog
 * preset with the current choice. On confirmation, UpdateValueToUI looks up the display name,
 * records whether the item was found, and raises BranchChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// Interaction logic for BranchCollector.xaml
    /// </summary>
    public partial class BranchCollector : UserControl, ICollectorControl
    {
        /// <summary>
        /// The default choice is the all-branch-sites group, which stays until SetParameters or the
        /// dialog replaces it.
        /// </summary>
        BranchParameterType branchItemType = BranchParameterType.Group;
        long branchItemId = BranchUtil.GroupId_AllBranchSites;

        /// <summary>
        /// Seeds groupList with the default groups so group lookups work before any LoadBranchList
        /// call succeeds; branchList starts empty, so a site choice shows a blank name until it is
        /// loaded.
        /// </summary>
        static BranchCollector()
        {
            groupList = new List<BranchGroup>();
            groupList.AddRange(BranchUtil.DefaultGroups);
            branchList = new List<BranchSite>();
        }

        public BranchCollector()
        {
            this.InitializeComponent();
        }

        #region ICollectorControl Members

        public void SetParameters(IParamList paramList)
        {
            string strValue = paramList.GetValue(ReportParameters.BranchType, ReportParameterDefaultValues.BranchType);
            this.branchItemType = BranchUtil.ParamValueToBranchSelectionType(strValue);

            strValue = paramList.GetValue(ReportParameters.BranchID, ReportParameterDefaultValues.BranchID);
            long branchId = 0;
            // A non-numeric ID resets both the type and the ID to the all-branch-sites group,
            // overriding the type read above; for example "abc" gives Group plus
            // GroupId_AllBranchSites.
            if (!long.TryParse(strValue, out branchId))
            {
                this.branchItemType = BranchParameterType.Group;
                this.branchItemId = BranchUtil.GroupId_AllBranchSites;
            }
            else
            {
                this.branchItemId = branchId;
            }

            // Refreshes the name box and raises BranchChanged, even when the values are unchanged.
            this.UpdateValueToUI();
        }

        public void GetParameters(IParamList paramList)
        {
            paramList.Add(ReportParameters.BranchType, BranchUtil.BranchSelectionTypeToParamValue(this.branchItemType));
            // Writes the ID as decimal text, so 42 becomes "42".
            paramList.Add(ReportParameters.BranchID, this.branchItemId.ToString());
        }

        /// <summary>
        /// Always accepts, even when the selected branch is not in the loaded lists.
        /// </summary>
        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            controlToFocus = null;

            return true;
        }

        #endregion

        #region Branch
        /// <summary>
        /// These are shared by all instances and handed by reference to the selection dialog.
        /// </summary>
        static List<BranchGroup> groupList = null;
        static List<BranchSite> branchList = null;

        /// <summary>
        /// Serializes concurrent loads only; UI-side readers of the lists do not take this lock.
        /// </summary>
        static readonly object loadingLock = new object();

        /// <summary>
        /// Call it in background.
        /// </summary>
        public static bool LoadBranchList()
        {
            // Any exception from the service calls yields false. If the sites call throws, the
            // groups have already been refreshed and the sites keep their old contents.
            try
            {
                lock (loadingLock)
                {
                    var g = ServiceManager.ASDB.GetBranchGroups();
                    // The default groups are re-added before the server groups, so they stay at
                    // the front of the list.
                    groupList.Clear();
                    groupList.AddRange(BranchUtil.DefaultGroups);
                    groupList.AddRange(g);

                    var b = ServiceManager.ASDB.GetBranchSites();
                    branchList.Clear();
                    branchList.AddRange(b);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        private void button_Select_Click(object sender, RoutedEventArgs e)
        {
            DependencyObject thisCtrl = this;
            // Walks up the visual tree to the hosting Window; owner ends up null when there is
            // none.
            while (thisCtrl != null && !(thisCtrl is System.Windows.Window))
            {
                thisCtrl = VisualTreeHelper.GetParent(thisCtrl);
            }
            Window owner = thisCtrl as Window;

            // Only warns that the current choice was not found; the dialog still opens afterwards.
            // doesBranchExist is false until UpdateValueToUI first runs.
            if (!this.doesBranchExist)
            {
                MessageBox.Show(owner, WPFDashboard.SelectBranch_SelectedBranchNotFound, WPFDashboard.SelectBranchDialogBox_WindowTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            SelectBranchDialogBox selectBranchDialog = new SelectBranchDialogBox();
            selectBranchDialog.Owner = owner;
            selectBranchDialog.BranchGroups = groupList;
            selectBranchDialog.BranchSites = branchList;
            selectBranchDialog.DefaultBranchItemType = this.branchItemType;
            selectBranchDialog.DefaultBranchItemId = branchItemId;
            selectBranchDialog.ShowDialog();

            // DialogResult is a nullable bool, so only an explicit true counts as confirmation;
            // cancel or close keeps the old choice.
            if (selectBranchDialog.DialogResult != true)
            {
                return;
            }

            BranchSite site = null;
            BranchGroup group = null;

            // For any type other than Site or Group, the type changes but branchItemId keeps its
            // previous value.
            this.branchItemType = selectBranchDialog.BranchItemType;
            switch (selectBranchDialog.BranchItemType)
            {
                case BranchParameterType.Site:
                    site = selectBranchDialog.BranchItem as BranchSite;
                    this.branchItemId = site.ID;
                    break;
                case BranchParameterType.Group:
                    group = selectBranchDialog.BranchItem as BranchGroup;
                    this.branchItemId = group.ID;
                    break;
            }

            this.UpdateValueToUI();
        }

        private void UpdateValueToUI()
        {
            BranchGroup group;
            switch (this.branchItemType)
            {
                case BranchParameterType.Site:
                    // An ID missing from the loaded list gives an empty name and marks the branch
                    // as not found.
                    BranchSite item = BranchUtil.FindBranchSite(branchList, this.branchItemId);
                    textBox_BranchName.Text = item != null ? BranchUtil.GetBranchName(item) : "";
                    this.doesBranchExist = item != null;
                    break;
                case BranchParameterType.Group:
                    group = BranchUtil.FindBranchGroup(groupList, this.branchItemId);
                    textBox_BranchName.Text = group != null ? BranchUtil.GetBranchGroupName(group) : "";
                    this.doesBranchExist = group != null;
                    break;
            }

            // -- Notify UI
            if (this.BranchChanged != null)
            {
                // Subscribers run synchronously on every refresh, including refreshes triggered by
                // SetParameters.
                this.BranchChanged();
            }
        }

        public event Action BranchChanged;

        private bool doesBranchExist;
        /// <summary>
        /// Derives from the name box being non-empty rather than from doesBranchExist; the two
        /// agree unless a found item has an empty name.
        /// </summary>
        public bool IsBranchExist { get { return !String.IsNullOrEmpty(this.textBox_BranchName.Text); } }
        /// <summary>
        /// Builds a new snapshot on each read, so later changes to the control do not alter a value
        /// already returned.
        /// </summary>
        public BranchParameter Branch { get { return new BranchParameter() { ParameterType = this.branchItemType, Parameter = branchItemId }; } }

    }
}
