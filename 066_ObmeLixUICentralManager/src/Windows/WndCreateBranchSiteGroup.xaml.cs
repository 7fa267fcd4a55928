/*
 * Dialog that creates a branch-site group or edits an existing one. Window_Loaded picks the mode
 * from UIBranchGroup and splits allUIBranchSites between the available and selected list boxes.
 * The arrow images move sites between those two boxes. OK validates the input and hands the server
 * calls to a BackgroundWorker. Both the add and modify paths end in bgWorker_RunWorkerCompleted,
 * which replaces UIBranchGroup with the group read back from the server, raises OnOK and closes
 * the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;

namespace ObmeLix.UI.CentralManager.Windows
{
    public partial class WndCreateBranchSiteGroup : Window
    {
        /// <summary>
        /// Raised only after a save succeeds and the re-read group is not null. By then
        /// UIBranchGroup already holds that group.
        /// </summary>
        public event EventHandler OnOK;

        private WindowHelpHandler windowHelpHandler;

        /// <summary>
        /// Every site the dialog offers; at load each one goes into exactly one of the two list
        /// boxes. After saving it is used to fill site-group ids in the returned group.
        /// </summary>
        private CMCollection<UIBranchSiteItem> allUIBranchSites;

        /// <summary>
        /// Set only in Window_Loaded. It makes OK call ModifyGroup instead of AddNewGroup.
        /// </summary>
        private bool isModifyGroup = false;

        public WndCreateBranchSiteGroup(CMCollection<UIBranchSiteItem> uiBranchSites)
        {
            InitializeComponent();

            textBox_GroupName.Focus();

            this.allUIBranchSites = uiBranchSites;

            windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_SelectBranchGroup);
        }

        /// <summary>
        /// Name and description as first shown in edit mode; ModifyGroup compares the text boxes
        /// against them to decide what to send. Both stay null when creating a group.
        /// </summary>
        private string oldGroupName {
            get;
            set;
        }

        private string oldDesc
        {
            get;
            set;
        }

        /// <summary>
        /// On input, a group with a non-empty Name puts the dialog in edit mode, so it must be set
        /// before the window loads. After a successful save it is replaced by the group fetched
        /// back from the server.
        /// </summary>
        public UIBranchGroupItem UIBranchGroup { get; set; }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // modify Group
            if (UIBranchGroup != null && UIBranchGroup.Name != null && UIBranchGroup.Name.Length > 0)
            {
                textBox_GroupName.Text = UIBranchGroup.Name;
                // A null description is shown as empty, and oldDesc is taken from the box so both
                // start from the same text.
                textBox_GroupDesc.Text = string.IsNullOrEmpty(UIBranchGroup.Description) ? "" : UIBranchGroup.Description;
                oldGroupName = textBox_GroupName.Text;
                oldDesc = textBox_GroupDesc.Text;

                Title = WPFCentralManager.Grouping_ModifyGroup;
                isModifyGroup = true;
            }

            // Members of the group go to the selected list and every other site to the available
            // list. In create mode, or when the group has no ids, all sites start as available.
            if (allUIBranchSites != null && allUIBranchSites.Count > 0)
            {
                foreach (UIBranchSiteItem uibs in allUIBranchSites)
                {
                    if (isModifyGroup)
                    {
                        if (UIBranchGroup.HasBranchIds)
                        {
                            if (UIBranchGroup.BranchIDs.Contains(uibs.ID))
                            {
                                listBox_SelectedBranches.Items.Add(uibs);
                            }
                            else
                            {
                                listBox_AllBranches.Items.Add(uibs);
                            }
                        }
                        else
                        {
                            listBox_AllBranches.Items.Add(uibs);
                        }
                    }
                    else
                    {
                        listBox_AllBranches.Items.Add(uibs);
                    }
                }
            }                    
        }

        private bool CheckGroup()
        {
            // Checks stop at the first failure, in this order: empty or blank name, forbidden
            // characters in the name, reserved names, then forbidden characters in the
            // description. Each failure shows a warning and returns false.
            if (string.IsNullOrEmpty(textBox_GroupName.Text) || textBox_GroupName.Text.Trim().Length == 0)
            {
                MessageBox.Show(WPFCentralManager.Message_GroupNameCannotEmpty,
                    WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
                return false;
            }

            if (!Helper.NameStringIsValid(textBox_GroupName.Text))
                    {
                MessageBox.Show(WPFCentralManager.Message_GroupNameCannotIncludes + "\n" + Helper.InvalidCharacters,
                    WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);

                return false;
            }

            // Reserved names are matched case-insensitively against the trimmed name. The reserved
            // names are the resource strings GroupName_AllBranches, GroupName_Ungrouped and
            // String_All, so any casing of them is rejected.
            string name = textBox_GroupName.Text.Trim();
            if (String.Compare(name, WPFCentralManager.GroupName_AllBranches, true) == 0 ||
                String.Compare(name, WPFCentralManager.GroupName_Ungrouped, true) == 0 ||
                String.Compare(name, WPFCentralManager.String_All, true) == 0) // comparing Ingoring case.
            {
                MessageBox.Show(string.Format(WPFCentralManager.Message_NotAllowGroupName, name),
                    WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
                return false;
            }

            // The description is optional; only a non-empty one is checked for forbidden
            // characters.
            if (!string.IsNullOrEmpty(textBox_GroupDesc.Text) && !Helper.NameStringIsValid(textBox_GroupDesc.Text))
            {
                MessageBox.Show(WPFCentralManager.Message_GroupDescCannotIncludes + "\n" + Helper.InvalidCharacters,
                    WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
                textBox_GroupDesc.Focus();
                return false;
            }

            return true;
        }

        private void button_Ok_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            if (!CheckGroup())
            {
                textBox_GroupName.Focus();
                return;
            }

            // Both paths store and compare this trimmed name.
            string groupName = textBox_GroupName.Text.Trim();
            
            if (isModifyGroup)
            {
                ModifyGroup(groupName);
            }
            else
            {
                AddNewGroup(groupName);
            }            
        }
                
        private void button_Help_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            windowHelpHandler.ShowHelp();
        }

        /// <summary>
        /// Compares after trimming and ignoring case, with null and empty counted as equal. For
        /// example, ("Sales ", "sales") is true. But (" ", "") is false, because the blank string
        /// is not empty and the emptiness tests run before any trimming.
        /// </summary>
        private bool StrEqual(string str1, string str2)
        {
            if ((string.IsNullOrEmpty(str1) && !string.IsNullOrEmpty(str2))
                || (!string.IsNullOrEmpty(str1) && string.IsNullOrEmpty(str2))
                || (!string.IsNullOrEmpty(str1) && !string.IsNullOrEmpty(str2) && !str1.Trim().ToLower().Equals(str2.Trim().ToLower())))
            {
                return false;
            }

            return true;
        }

        private void ModifyGroup(string groupName)
        {
            // Ids to add to and remove from the group, filled by comparing the selected list box
            // against UIBranchGroup.BranchIDs.
            IList<long> newSites2GroupList = new List<long>();
            IList<long> removedSitesFromGroupList = new List<long>();
            bool siteListChanged = false;
            // Handles three of the four combinations of "selected list has items" and "group had
            // ids". When both are false, the lists stay empty and siteListChanged stays false.
            if (listBox_SelectedBranches.HasItems && !UIBranchGroup.HasBranchIds)
            {
                // modify a Group with no member, containing some member now
                siteListChanged = true;
                foreach (object o in listBox_SelectedBranches.Items) // all selected items need to be add into the Group
                {
                    UIBranchSiteItem uibs = o as UIBranchSiteItem;
                    newSites2GroupList.Add(uibs.ID);
                }
            }
            else if (!listBox_SelectedBranches.HasItems && UIBranchGroup.HasBranchIds)
            {
                // modify a Group with some member, containing no members now
                siteListChanged = true;
                foreach (long id in UIBranchGroup.BranchIDs) // all original members need to be removed from the group
                {
                    removedSitesFromGroupList.Add(id);
                }
            }
            else if (listBox_SelectedBranches.HasItems && UIBranchGroup.HasBranchIds)
            {
                // modify a Group with some members, still has some members now
                IList<long> newExistIds = new List<long>();
                // Example: original ids {1, 2, 3} and selected {2, 4}. Site 4 is not a member, so
                // it joins the add list, and newExistIds becomes {2, 4}.
                foreach (object o in listBox_SelectedBranches.Items) // row in listbox_selected
                {
                    UIBranchSiteItem uibs = o as UIBranchSiteItem;
                    if (!UIBranchGroup.ContainsBranchId(uibs.ID))
                    {
                        siteListChanged = true;
                        newSites2GroupList.Add(uibs.ID);
                    }
                    
                    newExistIds.Add(uibs.ID);
                }

                // removed original group-site relationships 
                foreach (long id in UIBranchGroup.BranchIDs)
                {
                    // Continuing the example, 1 and 3 are absent from newExistIds and join the
                    // remove list. The result is add [4] and remove [1, 3].
                    if (!newExistIds.Contains(id))
                    {
                        siteListChanged = true;
                        removedSitesFromGroupList.Add(id);                      
                    }
                }
            }

            // use member function StrEqual instead of "String.Equals()" to avoid "null".
            bool isGroupNameChanged = StrEqual(groupName, oldGroupName) ? false : true;
            // Both tests use the private StrEqual, so a change only in letter case or outer spaces
            // counts as no change. If the member list is also unchanged, the warning below appears
            // and nothing is sent.
            bool isGroupDescChanged = StrEqual(textBox_GroupDesc.Text, oldDesc) ? false : true;

            if (!siteListChanged && !isGroupNameChanged && !isGroupDescChanged)
            {
                // all unchanged
                MessageBox.Show(string.Format(WPFCentralManager.Message_GroupNotChanged, groupName),
                                WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
                textBox_GroupName.Focus();
                return;
            }

            try
            {
                // Starts from the BranchGroup built by ToBranchGroup and overwrites only the
                // fields that changed.
                BranchGroup branchGroup = UIBranchGroup.ToBranchGroup();
                
                // only modify group info if changed
                if (isGroupNameChanged)
                {
                    branchGroup.Name = groupName;
                }

                if (isGroupDescChanged)
                {
                    // An empty box stores an empty string; otherwise the description is stored
                    // trimmed.
                    branchGroup.Description = string.IsNullOrEmpty(textBox_GroupDesc.Text) ? "" : textBox_GroupDesc.Text.Trim();
                }
                

                BackgroundWorker bgWorker = new BackgroundWorker();
                // The server calls run off the UI thread. An exception thrown inside DoWork does
                // not reach the catch below; BackgroundWorker hands it to
                // bgWorker_RunWorkerCompleted through e.Error. So that catch covers only building
                // the request.
                bgWorker.DoWork += (bgWorkersSender, doWorkEventArgs) =>
                {
                    // update group info (name or description) only when it has changed
                    if (isGroupNameChanged || isGroupDescChanged)
                    {
                        // The calls run in order: update name and description, add new members,
                        // remove dropped ones, then read the group back so the result reflects
                        // every change.
                        ServiceManager.ASDB.UpdateBranchGroup(branchGroup.ID, branchGroup);
                    }                    

                    if (newSites2GroupList.Count > 0)
                    {
                        // add new sites to the group
                        ServiceManager.ASDB.AddBranchsIntoGroup(newSites2GroupList.ToArray(), branchGroup.ID);
                    }

                    if (removedSitesFromGroupList.Count > 0)
                    {
                        // remove sites from the group
                        ServiceManager.ASDB.RemoveBranchsFromGroup(removedSitesFromGroupList.ToArray(), branchGroup.ID);
                    }

                    // return a UIBranchGroupItem with only id and site list
                    doWorkEventArgs.Result = GetBranchGroupWithIdOnly(branchGroup.ID);
                };
                bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
                bgWorker.RunWorkerAsync(branchGroup);
            }
            catch (Exception ex)
            {
                MessageBox.Show(WPFCentralManager.Message_AddGroupIntoDBFailed + ": \n" + ex.Message,
                    WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);

                textBox_GroupName.Focus();
            }
        }

        private void AddNewGroup(string groupName)
        {
            try
            {
                // Keyed by site id, so a site listed twice in the selected box contributes one id.
                Dictionary<long, UIBranchSiteItem> selecteds = new Dictionary<long, UIBranchSiteItem>();

                if (listBox_SelectedBranches.HasItems)
                {
                    foreach (object o in listBox_SelectedBranches.Items)
                    {
                        UIBranchSiteItem uibs = o as UIBranchSiteItem;
                        selecteds[uibs.ID] = uibs;
                    }
                }

                string desc = string.IsNullOrEmpty(textBox_GroupDesc.Text) ? "" : textBox_GroupDesc.Text.Trim();
                
                BranchGroup branchGroup = new BranchGroup()
                {
                    Name = groupName,
                    Description = desc,
                    BranchIDs = selecteds.Keys.ToArray()
                };
                                                
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += (bgWorkersSender, doWorkEventArgs) =>
                {                    
                    // The group is created first because AddBranchsIntoGroup needs the id the
                    // server returns.
                    long newGroupId = ServiceManager.ASDB.AddBranchGroup(branchGroup);

                    if (branchGroup.BranchIDs != null && branchGroup.BranchIDs.Length > 0)
                    {
                        ServiceManager.ASDB.AddBranchsIntoGroup(branchGroup.BranchIDs, newGroupId);
                    }

                    // Reading the group back hands the completed handler the stored state rather
                    // than the request object.
                    doWorkEventArgs.Result = GetBranchGroupWithIdOnly(newGroupId);
                };
                bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(WPFCentralManager.Message_AddGroupIntoDBFailed + ": \n" + ex.Message,
                    WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);

                textBox_GroupName.Focus();
            }
        }

        /// <summary>
        /// Runs on the worker thread in both paths. It asks the server for the group with
        /// GetBranchFlag.BranchId and wraps the reply for the UI.
        /// </summary>
        private UIBranchGroupItem GetBranchGroupWithIdOnly(long groupId)
        {
            BranchGroup branchGroup = ServiceManager.ASDB.GetBranchGroupInfo(groupId, GetBranchFlag.BranchId);
            return new UIBranchGroupItem(branchGroup);
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The window updates and closes only when ErrorReporter.CheckWorkerResult returns
            // true. Otherwise it stays open with the user's input still in place.
            if (ErrorReporter.CheckWorkerResult(e))
            {                
                UIBranchGroupItem gp = e.Result as UIBranchGroupItem;
                if (gp != null)
                {
                    // update the id list in UIBranchGroup, so that it contains the siteGroupIds of related CMBranchsite objects.
                    gp.UpdateBranchSiteGroupIdWithinGroup(allUIBranchSites);
                    // Replacing UIBranchGroup lets the caller read the saved group from an OnOK
                    // handler or after the dialog returns.
                    UIBranchGroup = gp;
                    
                    if (OnOK != null)
                    {
                        OnOK(this, EventArgs.Empty);
                    }
                }

                DialogResult = true;
                this.Close();
            }
        }

        private void TransferListBoxItems(ListBox src, ListBox dest, bool isAll)
        {
            if ((src == null) || (dest == null))
            {
                return;
            }

            // isAll picks every item of src or only its selection. Both callers pass false, so
            // only selected sites move.
            System.Collections.ICollection items = isAll ? src.Items : src.SelectedItems;
            
            // The items are copied to an array first, because removing them from src.Items while
            // enumerating Items or SelectedItems would change the collection being walked.
            // Example: selecting sites A and C on the left appends both to the right box and
            // removes them from the left.
            object[] items_src = new object[items.Count];
            items.CopyTo(items_src, 0);
            foreach (object obj in items_src)
            {
                src.Items.Remove(obj);
                dest.Items.Add(obj);
            }

            dest.Items.Refresh();
        }

        private void Image_MoveRight_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TransferListBoxItems(listBox_AllBranches, listBox_SelectedBranches, false);
        }

        private void Image_MoveLeft_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TransferListBoxItems(listBox_SelectedBranches, listBox_AllBranches, false);
        }
    }
}
