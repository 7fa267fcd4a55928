/*
 * Shows branch sites arranged into groups in a tree, and lets the user add, edit and delete
 * groups, remove a site from its group, and drag a site from one group to another. The tree's
 * nodes are GroupTreeViewItem objects taken from the tree's DataContext, while UIBranchGroups
 * holds the master group objects; edits are applied to those masters after looking them up by ID.
 * Context-menu actions go through three routed commands whose CanExecute handlers also show, hide
 * or relabel the menu items. Server calls go through ServiceManager.ASDB, on a BackgroundWorker
 * for deletions and on the UI thread for drops. Deletions and confirmed group dialogs raise
 * GroupChanged so the owner can refresh its site list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using ObmeLix.UI.CentralManager;
using ObmeLix.UI.CentralManager.Windows;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.CommunicationFoundation.Client;

namespace ObmeLix.UI.CentralManager.Controls
{
    /// <summary>
    /// Interaction logic for BranchSiteGroupView.xaml
    /// </summary>
    public partial class BranchSiteGroupView : UserControl
    {
        /// <summary>
        /// Master list of groups, edited in place by ReplaceGroup and changed by add and delete; it
        /// binds two-way by default so the owner sees the same collection.
        /// </summary>
        public static readonly DependencyProperty UIBranchGroupsProperty = DependencyProperty.Register("UIBranchGroups",
            typeof(CMCollection<UIBranchGroupItem>),
            typeof(BranchSiteGroupView),
            new FrameworkPropertyMetadata(new CMCollection<UIBranchGroupItem>(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Full branch-site list, passed to the group dialog and to the group add/remove helpers so
        /// they can resolve sites.
        /// </summary>
        public static readonly DependencyProperty UIBranchSitesProperty = DependencyProperty.Register("UIBranchSites",
            typeof(CMCollection<UIBranchSiteItem>),
            typeof(BranchSiteGroupView),
            new FrameworkPropertyMetadata(new CMCollection<UIBranchSiteItem>(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Set when a branch node is selected and cleared after a delete; it starts as an empty
        /// UIBranchSiteItem rather than null.
        /// </summary>
        public static readonly DependencyProperty SelectedUIBranchSiteProperty = DependencyProperty.Register("SelectedUIBranchSite",
            typeof(UIBranchSiteItem),
            typeof(BranchSiteGroupView),
            new FrameworkPropertyMetadata(new UIBranchSiteItem(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public CMCollection<UIBranchGroupItem> UIBranchGroups
        {
            get { return (CMCollection<UIBranchGroupItem>)this.GetValue(BranchSiteGroupView.UIBranchGroupsProperty); }
            set { this.SetValue(BranchSiteGroupView.UIBranchGroupsProperty, value); }
        }

        public CMCollection<UIBranchSiteItem> UIBranchSites
        {
            get { return (CMCollection<UIBranchSiteItem>)this.GetValue(BranchSiteGroupView.UIBranchSitesProperty); }
            set { this.SetValue(BranchSiteGroupView.UIBranchSitesProperty, value); }
        }

        //The branch site that currently select in the tree view.
        public UIBranchSiteItem SelectedUIBranchSite
        {
            get { return (UIBranchSiteItem)this.GetValue(BranchSiteGroupView.SelectedUIBranchSiteProperty); }
            set { this.SetValue(BranchSiteGroupView.SelectedUIBranchSiteProperty, value); }
        }

        /// <summary>
        /// Backing delegate for GroupChanged; each raise site checks it for null because the event
        /// may have no subscribers.
        /// </summary>
        EventHandler onGroupChanged;
        //Tell the parent something changed in the Group panel, so the parent should update the branch site list
        public event EventHandler GroupChanged
        {
            add { this.onGroupChanged += value; }
            remove { this.onGroupChanged -= value; }
        }
       

        /// <summary>
        /// Static so the XAML menu items can refer to them; the constructor binds them to this
        /// instance's handlers.
        /// </summary>
        public static RoutedCommand CommandAddGroup = new RoutedCommand();
        public static RoutedCommand CommandDelete = new RoutedCommand();
        public static RoutedCommand CommandModifyGroup = new RoutedCommand();
     
        /// <summary>
        /// Tree node being edited, kept between OnModifyGroupExecute and the dialog's OK handler.
        /// </summary>
        GroupTreeViewItem selectedGroup;
        /// <summary>
        /// Tells wndGroupCreation_OnOK whether the shared dialog is editing an existing group or
        /// creating a new one.
        /// </summary>
        bool isModifyMode;
        
        public BranchSiteGroupView()
        {
            InitializeComponent();
            // Each binding pairs an execute handler with a query handler that also updates the
            // matching context-menu item.
            this.CommandBindings.Add(new CommandBinding(CommandAddGroup, this.OnAddGroupExecute, this.OnQueryAddGroupCanExecute));
            this.CommandBindings.Add(new CommandBinding(CommandDelete, this.OnDeleteExecute, this.OnQueryDeleteCanExecute));
            this.CommandBindings.Add(new CommandBinding(CommandModifyGroup, this.OnModifyGroupExecute, this.OnQueryModifyGroupCanExecute));
        }

        private void OnQueryAddGroupCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Adding is always allowed; the menu item itself is shown only while a group node is
            // selected.
            e.CanExecute = true;
            GroupTreeViewItem groupItem = this.treeView_Groups.SelectedItem as GroupTreeViewItem;
            bool isGroup = (groupItem != null && groupItem.IsGroup);
            if (isGroup)
            {
                this.menuItem_AddGroup.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.menuItem_AddGroup.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void OnQueryDeleteCanExecute(Object sender, CanExecuteRoutedEventArgs e)
        {
            IInputElement element = FocusManager.GetFocusedElement(this);
            // Delete is enabled for any selected node, group or branch.
            e.CanExecute = (this.treeView_Groups.SelectedItem != null);
            
            GroupTreeViewItem groupItem = this.treeView_Groups.SelectedItem as GroupTreeViewItem;
            bool isGroup = (groupItem != null && groupItem.IsGroup);
            //Different labels for group level and branch level.
            if (isGroup)
            {
                this.menuItem_Delete.Header = WPFCentralManager.ContextMenu_DeleteGroup;
            }
            else
            {
                this.menuItem_Delete.Header = WPFCentralManager.ContextMenu_RemoveFromGroup;
            }
        }

        private void OnQueryModifyGroupCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            GroupTreeViewItem groupItem = this.treeView_Groups.SelectedItem as GroupTreeViewItem;
            // Editing applies only to group nodes; the menu item is collapsed otherwise, as well
            // as disabled.
            e.CanExecute = (groupItem != null && groupItem.IsGroup);
            if (e.CanExecute)
            {
                this.menuItem_ModifyGroup.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.menuItem_ModifyGroup.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        //We will reuse the group dialog for modify as well. Just set selectedGroup.
        private void OnAddGroupExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // With no UIBranchGroup set the dialog creates a new group, and isModifyMode stays
            // false, so the OK handler adds it.
            WndCreateBranchSiteGroup wndGroupCreation = new WndCreateBranchSiteGroup(this.UIBranchSites);
            wndGroupCreation.Owner = Configuration.MainWindow;
            wndGroupCreation.OnOK += new EventHandler(wndGroupCreation_OnOK);
            wndGroupCreation.ShowDialog();
        }
        
        /// <summary>
        /// Delete the selected group or the branch site from group.
        /// </summary>
        /// <param name="onDeleteSender"></param>
        /// <param name="e"></param>
        private void OnDeleteExecute(object onDeleteSender, ExecutedRoutedEventArgs e)
        {
            //First show confirm message
            GroupTreeViewItem groupItem = this.treeView_Groups.SelectedItem as GroupTreeViewItem;
            // Nothing selected, or the selection is not a group tree node: nothing to delete.
            if (groupItem == null)
            {
                return;
            }
            
            String messageConfirm = "";
            if (groupItem.IsGroup)
            {
                messageConfirm = WPFCentralManager.MessageConfirm_DeleteSelectedGroup;
            }
            else
            {
                messageConfirm = WPFCentralManager.MessageConfirm_DeleteSelectedBranchSiteFromGroup;
            }

            // Any answer other than Yes cancels without touching the server or the lists.
            MessageBoxResult messageBoxResult = MessageBox.Show(messageConfirm, WPFCentralManager.MessageBox_CaptionConfirm, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (messageBoxResult != MessageBoxResult.Yes)
            {
                return;
            }


            if (groupItem.IsGroup)
            {
                UIBranchGroupItem localGroup = groupItem.Data as UIBranchGroupItem;
                try
                {
                    // The server call runs off the UI thread; the completion handler runs back on
                    // the thread that started the worker, so it may change the bound collection.
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += delegate(object bgSender, DoWorkEventArgs doWordEventArgs)
                    {
                        // Deletes by ID only, wrapped in a one-element array.
                        ServiceManager.ASDB.DeleteBranchGroups(new long[] { localGroup.ID });
                    };

                    worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs workerCompleteEArgs)
                    {
                        // The local list changes and listeners are told only when
                        // ErrorReporter.CheckWorkerResult accepts the worker's result.
                        if (ErrorReporter.CheckWorkerResult(workerCompleteEArgs))
                        {
                            this.UIBranchGroups.Remove(localGroup);

                            if (this.onGroupChanged != null)
                            {
                                this.onGroupChanged(this, EventArgs.Empty);
                            }
                        }
                    };
                    worker.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    // Catches only errors thrown while setting up or starting the worker; an
                    // exception inside DoWork reaches the completion handler instead.
                    MessageBox.Show(String.Format(WPFCentralManager.MessageWithFormat_DeleteGroupError, localGroup.Name) + ": " + ex.Message, WPFCentralManager.MessageBox_CaptionError, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else //remove this branch site from group
            {
                // A branch node's logical parent is its group node, whose Data holds the group.
                GroupTreeViewItem parentItem = groupItem.Parent as GroupTreeViewItem;

                //What is data referred here is a temp object, its data can be different with master copy in ADMF, 
                //for example it reloaded when mouse move in... and selected latter.
                //So, first, find master copy of it.
                UIBranchGroupItem localGroup = parentItem.Data as UIBranchGroupItem;
                // SingleOrDefault by ID: if no master group matches, the method returns here,
                // before SelectedUIBranchSite is cleared.
                UIBranchGroupItem group = this.UIBranchGroups.SingleOrDefault(grp => grp.ID == localGroup.ID);
                if (group == null)
                {
                    return;
                }

                //Now get the selected branch
                UIBranchSiteItem branch = groupItem.Data as UIBranchSiteItem;
                try
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += delegate(object bgSender, DoWorkEventArgs doWordEventArgs)
                    {
                        // Removes one site from one group on the server, identified by site ID and
                        // group ID.
                        ServiceManager.ASDB.RemoveBranchsFromGroup(new long[] { branch.ID }, group.ID);
                    };

                    worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs workerCompleteEArgs)
                    {
                        if (ErrorReporter.CheckWorkerResult(workerCompleteEArgs))
                        {
                            // Updates the master group's membership locally, with the full site
                            // list passed in so the group can resolve the site.
                            group.RemoveBranchSiteFromGroup(branch, UIBranchSites);

                            if (this.onGroupChanged != null)
                            {
                                this.onGroupChanged(this, EventArgs.Empty);
                            }
                        }
                    };
                    worker.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(String.Format(WPFCentralManager.MessageWithFormat_DeleteBranchError, branch.Name) + ": " + ex.Message, WPFCentralManager.MessageBox_CaptionError, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

            // Runs as soon as the worker has started, before it finishes, and also after a caught
            // error.
            this.SelectedUIBranchSite = null;
        }

        private void OnModifyGroupExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Kept in a field because the OK handler needs the same tree node after the dialog
            // closes.
            this.selectedGroup = this.treeView_Groups.SelectedItem as GroupTreeViewItem;
            if ((this.selectedGroup == null || !this.selectedGroup.IsGroup))
            {
                return;
            }
            
            //The data in the TreeView(a copy of master copy) maybe wrong), so find the master copy of selected group
            this.isModifyMode = true;

            UIBranchGroupItem localGroup = this.selectedGroup.Data as UIBranchGroupItem;

            // Falls back to the tree's own copy when there is no master list to search.
            UIBranchGroupItem group = localGroup;
            if (this.UIBranchGroups != null && this.UIBranchGroups.Count > 0)
            {
                // If the list is non-empty but holds no group with this ID, group becomes null and
                // the dialog gets no group.
                group = this.UIBranchGroups.SingleOrDefault(item => item.ID == localGroup.ID);
            }

            //Note: The "Edit" menus are only visible when select a group node. 
            //So, we don't need to bother the other situations at here.
            WndCreateBranchSiteGroup wndGroupCreation = new WndCreateBranchSiteGroup(this.UIBranchSites)
            {
                UIBranchGroup = group
            };

            wndGroupCreation.Owner = Configuration.MainWindow;
            wndGroupCreation.OnOK += new EventHandler(wndGroupCreation_OnOK);            
            wndGroupCreation.ShowDialog();

            this.isModifyMode = false;
        }

        private void wndGroupCreation_OnOK(object sender, EventArgs e)
        {
            // Both add and edit paths subscribe here; the sender is the dialog, and its
            // UIBranchGroup holds the result.
            WndCreateBranchSiteGroup wndGroupCreation = sender as WndCreateBranchSiteGroup;

            if (isModifyMode)
            {
                // The tree copy is only the key: ReplaceGroup finds the master with the same ID
                // and updates that master.
                UIBranchGroupItem toBeModifyGroup = this.selectedGroup.Data as UIBranchGroupItem;
                this.ReplaceGroup(toBeModifyGroup, wndGroupCreation.UIBranchGroup, this.UIBranchGroups);
            }
            else
            {
                // Wraps the dialog's group in a new UIBranchGroupItem before adding it to the
                // master list.
                UIBranchGroupItem newGroup = new UIBranchGroupItem(wndGroupCreation.UIBranchGroup);

                this.UIBranchGroups.Add(newGroup);
            }

            if (this.onGroupChanged != null)
            {
                this.onGroupChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Finds the master by fromGroup's ID and copies toGroup into it; it does nothing when an
        /// argument is null, the list is empty, no master matches, or the master already equals
        /// toGroup.
        /// </summary>
        private void ReplaceGroup(UIBranchGroupItem fromGroup, UIBranchGroupItem toGroup, CMCollection<UIBranchGroupItem> allGroups)
        {
            //Find MasterCopy from the left panel, and update it with the "ToBe" group.
            if (fromGroup != null && toGroup != null && allGroups != null && allGroups.Count > 0)
            {
                UIBranchGroupItem groupMasterCopy = allGroups.SingleOrDefault(item => item.ID == fromGroup.ID);
                if (groupMasterCopy != null && !groupMasterCopy.Equals(toGroup))
                {
                    groupMasterCopy.UpdateTo(toGroup);
                }
            }
        }

        /// <summary>
        /// Where the left button went down, in tree coordinates; MouseMove measures drag distance
        /// from here.
        /// </summary>
        Point clickStartPoint;
        private void treeView_Groups_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Only record when left click button down
            if (e.ChangedButton == MouseButton.Left)
            {
                this.clickStartPoint = e.GetPosition(this.treeView_Groups);
            }
        }

        private void treeView_Groups_MouseMove(object sender, MouseEventArgs e)
        {
            TreeView treeView = sender as TreeView;
            if (treeView == null)
            {
                return;
            }

            // Template parts of the tree: when the mouse is over the scroll viewer but not over
            // the item area, it is on a scroll bar, so no drag starts.
            ScrollViewer sv = treeView.Template.FindName("PART_TreeView_SV", treeView) as ScrollViewer;
            ItemsPresenter tvPresenter = treeView.Template.FindName("PART_TreeView_Items", treeView) as ItemsPresenter;

            if (sv != null && tvPresenter != null)
            {
                if (sv.IsMouseOver && !tvPresenter.IsMouseOver)
                {
                    return;
                }
            }

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point currentPosition = e.GetPosition(this.treeView_Groups);

                Vector dragDistance = currentPosition - this.clickStartPoint;
                // A drag starts only after the mouse moves past the system drag threshold on
                // either axis, so an ordinary click does not start one.
                if (Math.Abs(dragDistance.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(dragDistance.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    GroupTreeViewItem item = this.treeView_Groups.SelectedItem as GroupTreeViewItem;
                    // Only branch nodes that have a parent can be dragged; group nodes cannot.
                    if (item != null && item.Parent != null && !item.IsGroup)
                    {
                        // The dragged node itself is the drag data, and Drop reads it back by
                        // type; the move effect is the only one offered.
                        DragDrop.DoDragDrop(item.Parent, item, DragDropEffects.Move);
                    }
                }
            }
        }

        //Get the parent node until a group node is found
        private GroupTreeViewItem FindTreeGroup(DependencyObject dp)
        {
            GroupTreeViewItem treeGroup = null;
            // Walks up the visual tree from dp and returns the first node flagged as a group, or
            // null at the root. Dropping on a branch row therefore targets the group that contains
            // it.
            for ( /* null */; dp != null; dp = VisualTreeHelper.GetParent(dp))
            {
                treeGroup = dp as GroupTreeViewItem;
                if (treeGroup != null && treeGroup.IsGroup)
                {
                    return treeGroup;
                }
            }

            return null;
        }

        private void treeView_Groups_Drop(object sender, DragEventArgs e)
        {
            // Starts from no effect and marks the event handled; the effect becomes Move only when
            // a real move is attempted.
            e.Effects = DragDropEffects.None;  //default
            e.Handled = true;

            GroupTreeViewItem targetGroup = FindTreeGroup(e.OriginalSource as DependencyObject);
            if (targetGroup == null)
            {
                return;
            }

            // Shows a wait cursor during the server call, which runs synchronously on the UI
            // thread, and restores the previous cursor at the end.
            Cursor currentCursor = this.Cursor;
            this.Cursor = Cursors.Wait;

            GroupTreeViewItem sourceBranch = e.Data.GetData(typeof(GroupTreeViewItem)) as GroupTreeViewItem;
            // The source group is found by walking up from the dragged branch node; dropping into
            // the group it came from does nothing.
            GroupTreeViewItem sourceGroup = FindTreeGroup(sourceBranch);
            if (sourceBranch != null && sourceGroup != null && sourceGroup != targetGroup)//Don't drag and drop source and target in the same group
            {
               e.Effects = DragDropEffects.Move;

               try
               {
                   UIBranchGroupItem fromGroup = sourceGroup.Data as UIBranchGroupItem;
                   UIBranchGroupItem toGroup = targetGroup.Data as UIBranchGroupItem;
                   UIBranchSiteItem branch = sourceBranch.Data as UIBranchSiteItem;

                   if (fromGroup != null && toGroup != null && branch != null)
                   {
                       // Skips the move when the target group already lists this site's ID; a null
                       // BranchIDs counts as not listed.
                       if (toGroup.BranchIDs == null || !toGroup.BranchIDs.Contains(branch.ID))
                       {
                           // The server is updated first; both local groups change only if this
                           // call does not throw.
                           ServiceManager.ASDB.MoveBranchsToNewGroup(new long[] { branch.ID }, fromGroup.ID, toGroup.ID);
                           fromGroup.RemoveBranchSiteFromGroup(branch, this.UIBranchSites);
                           toGroup.AddBranchSiteToGroup(branch, this.UIBranchSites);
                       }
                   }
               }
               catch (System.Exception ex)
               {
                   // Any failure in the move or in the local updates ends here; the cursor is
                   // still restored below.
                   MessageBox.Show(WPFCentralManager.Message_AddBranchIntoGroupError + ": \n" + ex.Message, WPFCentralManager.MessageBox_CaptionError, MessageBoxButton.OK, MessageBoxImage.Warning);
               }
            }
            
            this.Cursor = currentCursor;
        }

        private void tvGroups_CheckDropTarget(object sender, DragEventArgs e)
        {
            //Target must not a branch site
            GroupTreeViewItem target = Helper.GetTemplatedAncestor<GroupTreeViewItem>(e.OriginalSource as FrameworkElement);
            // Only nodes whose logical parent is not a GroupTreeViewItem accept a drop, so branch
            // rows and areas outside any node show no-drop.
            if (target == null || target.Parent is GroupTreeViewItem) //target not a branch node or target's Parent not a group node
            {
                e.Effects = DragDropEffects.None;
            }
            e.Handled = true;
        }

        private void treeView_Groups_DragOver(object sender, DragEventArgs e)
        {
            // DragOver, DragLeave and DragEnter share this check so the cursor feedback stays the
            // same throughout a drag.
            tvGroups_CheckDropTarget(sender, e);
        }

        private void treeView_Groups_DragLeave(object sender, DragEventArgs e)
        {
            tvGroups_CheckDropTarget(sender, e);
        }

        private void treeView_Groups_DragEnter(object sender, DragEventArgs e)
        {
            tvGroups_CheckDropTarget(sender, e);
        }

        private void treeView_Groups_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            GroupTreeViewItem group = e.NewValue as GroupTreeViewItem;
            // Selecting a group leaves SelectedUIBranchSite unchanged; only branch nodes update
            // it.
            if (group != null && !group.IsGroup)
            {
                this.SelectedUIBranchSite = group.Data as UIBranchSiteItem;
            }
        }

        private void menuItem_ExpandAll_Click(object sender, RoutedEventArgs e)
        {
            // Expands only the top-level nodes, one level deep.
            foreach (Object item in this.treeView_Groups.Items)
            {
                (item as GroupTreeViewItem).IsExpanded = true;
            }
        }

        private void menuItem_CollapseAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (Object item in this.treeView_Groups.Items)
            {
                GroupTreeViewItem groupItem = item as GroupTreeViewItem;
                if (groupItem != null)
                {
                    groupItem.IsExpanded = false;
                }
            }
        }

        private void treeView_Groups_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // An empty tree has nothing to select on right-click.
            if (this.treeView_Groups.Items == null || this.treeView_Groups.Items.Count == 0)
            {
                return;
            }

            // Before the context menu opens, selects the node under the mouse, so the command
            // handlers act on it and not on an older selection.
            int position = this.GetMinPosition(this.treeView_Groups.Items);
            if (position >= 0)
            {
                TreeViewItem group = this.treeView_Groups.Items[position] as TreeViewItem;
                if (group != null)
                {
                    if (group.IsExpanded)
                    {
                        // For an expanded group, also looks among its children, so right-clicking
                        // a branch row selects the branch.
                        int childPosition = this.GetMinPosition(group.Items);
                        if (childPosition >= 0)
                        {
                            TreeViewItem groupItem = group.Items[childPosition] as TreeViewItem;
                            // A child is chosen only if the mouse is at or below its top;
                            // otherwise the mouse is on the group's own header.
                            if (e.GetPosition(groupItem).Y >= 0)
                            {
                                group = groupItem;
                            }
                        }
                    }

                    group.IsSelected = true;
                    group.Focus();
                }
            }
        }

        /// <summary>
        /// Returns the index of the item whose top edge is the nearest one above the mouse, or -1
        /// for an empty collection.
        /// </summary>
        private int GetMinPosition(ItemCollection items)
        {
            int position = -1;

            if (items != null && items.Count > 0)
            {
                double minPosition = double.MaxValue;

                for (int count = 0; count < items.Count; count++)
                {
                    // Y is the mouse's distance below the item's top edge, so it drops as items
                    // lie further down and turns negative once an item starts below the mouse.
                    Point itemPosition = Mouse.GetPosition(items[count] as IInputElement);

                    if (itemPosition.Y < minPosition)
                    {
                        minPosition = itemPosition.Y;

                        position = count;
                    }

                    // Example: with Y values 30, 10 and -10, the third item drives the minimum
                    // below zero, so the index steps back to 1 and the scan stops. If every Y is
                    // positive the last item wins, and if the first item already starts below the
                    // mouse the result stays 0.
                    if (minPosition < 0)
                    {
                        if (position > 0)
                        {
                            position--;
                        }

                        break;
                    }
                }
            }

            return position;
        }

        //When Data context changed, preserve the open(Expanded) tree node.
        void treeView_Groups_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // DataContext carries the freshly built node list, while ItemsSource still holds the
            // list on display.
            List<GroupTreeViewItem> newList = this.treeView_Groups.DataContext as List<GroupTreeViewItem>;
            List<GroupTreeViewItem> oldList = this.treeView_Groups.ItemsSource as List<GroupTreeViewItem>;

            // If both lists hold the same data the current tree is kept, so its expansion state is
            // not lost.
            if (IsEqual(newList, oldList)) //Don't refresh it.
            {
                return;
            }

            // The first list, or a cleared list, is applied directly, since there is no expansion
            // state to carry over.
            if (oldList == null)
            {
                this.treeView_Groups.ItemsSource = newList;
                return;
            }

            if (newList == null) //Empty lst
            {
                this.treeView_Groups.ItemsSource = newList;
                return;
            }

            foreach (GroupTreeViewItem group in newList)
            {
                foreach (GroupTreeViewItem oldGroup in oldList)
                {
                    // Nodes are matched across lists by Header, and each matching node's expanded
                    // state is copied onto the new node.
                    if (group.Header.Equals(oldGroup.Header))
                    {
                        group.IsExpanded = oldGroup.IsExpanded;
                    }
                }
            }

            this.treeView_Groups.ItemsSource = newList;
        }

        /// <summary>
        /// Set comparison in both directions: every Data in one list must appear in the other.
        /// Order and duplicates are ignored, so lists [A, A] and [A] count as equal.
        /// </summary>
        private bool IsEqual(List<GroupTreeViewItem> list1, List<GroupTreeViewItem> list2)
        {
            if (list1 == null && list2 == null)
            {
                return true;
            }

            if (list1 == null || list2 == null)
            {
                return false;
            }

            foreach (GroupTreeViewItem item in list1)
            {
                bool contain = false;

                foreach (GroupTreeViewItem item2 in list2)
                {
                    //"Equal()" overrides use data to compare, so use "data" to compare.
                    if (item.Data.Equals(item2.Data)) 
                    {
                        contain = true;
                        break;
                    }
                }

                if (!contain)
                {
                    return false;
                }
            }

            foreach (GroupTreeViewItem item in list2)
            {
                bool contain = false;

                foreach (GroupTreeViewItem item2 in list1)
                {
                    //"Equal()" overrides, use data to compare, so use "data" to compare.
                    if (item.Data.Equals(item2.Data)) 
                    {
                        contain = true;
                        break;
                    }
                }

                if (!contain)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
