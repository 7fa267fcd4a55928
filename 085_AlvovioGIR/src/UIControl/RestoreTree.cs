/*
 * A restore browser with a folder tree on the left and a file grid on the right; every check mark
 * is read back from one shared FilterEngine keyed by path. Tree clicks and the Space key change
 * the state for a node's FullPath. Then RefreshCheckStates recomputes that node, its ancestors,
 * its descendants and the grid rows. Grid rows are FileEntry items in a FileList. Expanding an
 * entry inserts its version rows directly below it, and the code treats that contiguous run of
 * IsVersion rows as the entry's children. Host code plugs in through three delegates: one fetches
 * versions, one is told after each check change, and one opens files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.GIR.UIControl.Properties;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// Supplies the versions of an entry when its row is first expanded. The returned list must not
    /// be null because its Count is read at once, and an empty list marks the entry as NoChildren.
    /// </summary>
    public delegate List<FileEntry> VersionsDelegate(FileEntry fileEntry, FilterEngine filterEngine, DataGridView gridView);
    /// <summary>
    /// Raised after any check state change, whether it comes from the tree, a grid checkbox, the
    /// Space key or the context menu.
    /// </summary>
    public delegate void AfterTreeCheckDelegate();
    /// <summary>
    /// Takes no arguments, so the handler must read the selection itself, for example through
    /// IsFileSelected or the public grid.
    /// </summary>
    public delegate void OpenFileDelegate();

    public class RestoreTree : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        public System.Windows.Forms.DataGridView restoreItemDataGridView;
        public System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.BindingSource fileListBindingSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn4;
        private System.Windows.Forms.DataGridViewImageColumn Filename;
        private System.Windows.Forms.DataGridViewTextBoxColumn sizeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastModifiedDateDataGridViewTextBoxColumn;
        /// <summary>
        /// These three hooks are set by the host through the public properties below; each call
        /// site skips a hook that is null.
        /// </summary>
        private VersionsDelegate versionsDelegate;
        private AfterTreeCheckDelegate treeCheckDelegate;
        private OpenFileDelegate openFileDelegate;

        /// <summary>
        /// Holds the checkbox images for tree nodes. A node's StateImageIndex is the integer value
        /// of a TreeNodeCheckState, so the image order in the strip must match that enum.
        /// </summary>
        private ImageList stateImageList = new ImageList();
        /// <summary>
        /// Single source of truth for check states (FilterList) and chosen versions (VersionList).
        /// Both the tree and the grid derive their icons from it by path.
        /// </summary>
        private FilterEngine filterEngine = new FilterEngine();

        /// <summary>
        /// Frees the designer's component container, which owns the context menu and binding
        /// source, before the base control disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the split layout and wires every event handler. The grid has AutoGenerateColumns
        /// off, so only the Filename, Size and LastModifiedDate columns appear. The grid is bound
        /// here to a BindingSource typed as FileList, but OnRestoreTreeLoad replaces that
        /// DataSource with a real FileList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreTree));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.restoreItemDataGridView = new System.Windows.Forms.DataGridView();
            this.Filename = new System.Windows.Forms.DataGridViewImageColumn();
            this.sizeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastModifiedDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.restoreItemDataGridView)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileListBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.restoreItemDataGridView);
            // 
            // treeView
            // 
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnTreeViewKeyUp);
            this.treeView.Click += new System.EventHandler(this.OnTreeViewClick);
            // 
            // restoreItemDataGridView
            // 
            this.restoreItemDataGridView.AllowUserToAddRows = false;
            this.restoreItemDataGridView.AllowUserToDeleteRows = false;
            this.restoreItemDataGridView.AllowUserToResizeRows = false;
            this.restoreItemDataGridView.AutoGenerateColumns = false;
            this.restoreItemDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.restoreItemDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.restoreItemDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.restoreItemDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.restoreItemDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.restoreItemDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Filename,
            this.sizeDataGridViewTextBoxColumn,
            this.lastModifiedDateDataGridViewTextBoxColumn});
            this.restoreItemDataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.restoreItemDataGridView.DataSource = this.fileListBindingSource;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.restoreItemDataGridView.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.restoreItemDataGridView, "restoreItemDataGridView");
            this.restoreItemDataGridView.Name = "restoreItemDataGridView";
            this.restoreItemDataGridView.ReadOnly = true;
            this.restoreItemDataGridView.RowHeadersVisible = false;
            this.restoreItemDataGridView.RowTemplate.Height = 18;
            this.restoreItemDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.restoreItemDataGridView.Sorted += new System.EventHandler(this.OnDataGridViewSorted);
            this.restoreItemDataGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnDataGridViewMouseClick);
            this.restoreItemDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnDataGridViewCellMouseDown);
            this.restoreItemDataGridView.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDataGridViewCellContentDoubleClick);
            this.restoreItemDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnDataGridViewKeyDown);
            this.restoreItemDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnDataGridViewKeyUp);
            // 
            // Filename
            // 
            this.Filename.DataPropertyName = "Filename";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.NullValue = resources.GetObject("dataGridViewCellStyle2.NullValue");
            this.Filename.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Filename, "Filename");
            this.Filename.Name = "Filename";
            this.Filename.ReadOnly = true;
            this.Filename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // sizeDataGridViewTextBoxColumn
            // 
            this.sizeDataGridViewTextBoxColumn.DataPropertyName = "Size";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.sizeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.sizeDataGridViewTextBoxColumn, "sizeDataGridViewTextBoxColumn");
            this.sizeDataGridViewTextBoxColumn.Name = "sizeDataGridViewTextBoxColumn";
            this.sizeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // lastModifiedDateDataGridViewTextBoxColumn
            // 
            this.lastModifiedDateDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.lastModifiedDateDataGridViewTextBoxColumn.DataPropertyName = "LastModifiedDate";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.lastModifiedDateDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.lastModifiedDateDataGridViewTextBoxColumn, "lastModifiedDateDataGridViewTextBoxColumn");
            this.lastModifiedDateDataGridViewTextBoxColumn.Name = "lastModifiedDateDataGridViewTextBoxColumn";
            this.lastModifiedDateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator2,
            this.selectToolStripMenuItem,
            this.unselectToolStripMenuItem,
            this.toolStripSeparator1,
            this.propertiesToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuStripOpening);
            // 
            // openToolStripMenuItem
            // 
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OnOpenToolStripMenuItemClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            resources.ApplyResources(this.selectToolStripMenuItem, "selectToolStripMenuItem");
            this.selectToolStripMenuItem.Click += new System.EventHandler(this.OnSelectToolStripMenuItemClick);
            // 
            // unselectToolStripMenuItem
            // 
            this.unselectToolStripMenuItem.Name = "unselectToolStripMenuItem";
            resources.ApplyResources(this.unselectToolStripMenuItem, "unselectToolStripMenuItem");
            this.unselectToolStripMenuItem.Click += new System.EventHandler(this.OnUnselectToolStripMenuItemClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.OnPropertiesToolStripMenuItemClick);
            // 
            // fileListBindingSource
            // 
            this.fileListBindingSource.DataSource = typeof(FileList);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewImageColumn1.DataPropertyName = "Filename";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.NullValue = resources.GetObject("dataGridViewCellStyle6.NullValue");
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.DataPropertyName = "Filename";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.NullValue = resources.GetObject("dataGridViewCellStyle7.NullValue");
            this.dataGridViewImageColumn2.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.dataGridViewImageColumn2, "dataGridViewImageColumn2");
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.DataPropertyName = "Filename";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.NullValue = resources.GetObject("dataGridViewCellStyle8.NullValue");
            this.dataGridViewImageColumn3.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.dataGridViewImageColumn3, "dataGridViewImageColumn3");
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn4
            // 
            this.dataGridViewImageColumn4.DataPropertyName = "Filename";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.NullValue = resources.GetObject("dataGridViewCellStyle9.NullValue");
            this.dataGridViewImageColumn4.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.dataGridViewImageColumn4, "dataGridViewImageColumn4");
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // RestoreTree
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.splitContainer);
            this.Name = "RestoreTree";
            this.Load += new System.EventHandler(this.OnRestoreTreeLoad);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.restoreItemDataGridView)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileListBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// All state beyond the designer controls comes from field initializers and
        /// OnRestoreTreeLoad.
        /// </summary>
        public RestoreTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the shared engine so the host can read or seed the same filter and version lists
        /// the control draws from.
        /// </summary>
        public FilterEngine RestoreFilterEngine
        {
            get
            {
                return filterEngine;
            }
        }

        public AfterTreeCheckDelegate TreeCheckDelegate
        {
            set
            {
                treeCheckDelegate = value;
            }
            get
            {
                return treeCheckDelegate;
            }
        }

        public VersionsDelegate VersionsDelegate
        {
            set
            {
                versionsDelegate = value;
            }
            get
            {
                return versionsDelegate;
            }
        }

        public OpenFileDelegate HandleOpenFileDelegate
        {
            set
            {
                openFileDelegate = value;
            }
            get
            {
                return openFileDelegate;
            }
        }

        /// <summary>
        /// True when at least one grid row is selected; it says nothing about the tree selection.
        /// </summary>
        public bool IsFileSelected
        {
            get
            {
                return (restoreItemDataGridView.SelectedRows.Count > 0);
            }
        }

        /// <summary>
        /// Only switches the grid background to black; the other colours come from the designer
        /// styles.
        /// </summary>
        private void HighContrast()
        {
            if (SystemInformation.HighContrast)
            {
                restoreItemDataGridView.BackgroundColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Clears the tree, the bound FileList, the grid rows and both filter lists, so no earlier
        /// check or version choice survives. The cast assumes OnRestoreTreeLoad has already put a
        /// FileList in DataSource.
        /// </summary>
        public void Close()
        {
            treeView.Nodes.Clear();
            (restoreItemDataGridView.DataSource as FileList).Clear();
            restoreItemDataGridView.Rows.Clear();
            filterEngine.FilterList.Clear();
            filterEngine.VersionList.Clear();
        }

        /// <summary>
        /// Refresh up the tree changing node states as needed
        /// </summary>
        private void RefreshUpTree(TreeNode node)
        {
            // Each ancestor's state is recomputed from the engine rather than derived from its
            // children, so a partial state shows only if GetItemState reports one.
            node.StateImageIndex = (int)filterEngine.GetItemState(node.FullPath);

            // Recursion ends at a root node, whose Parent is null.
            if (node.Parent != null)
            {
                RefreshUpTree(node.Parent);
            }
        }

        /// <summary>
        /// Refresh down the tree changing node states as needed
        /// </summary>
        private void RefreshDownTree(TreeNode node)
        {
            // refresh the current selected node's child nodes
            foreach (TreeNode childNode in node.Nodes)
            {
                // Post-order walk: a child's own subtree is refreshed first, then the child gets
                // its own state.
                if (childNode != null)
                {
                    TreeNode treeChildNode = childNode as TreeNode;
                    if (treeChildNode.Nodes.Count > 0)
                    {
                        RefreshDownTree(treeChildNode);
                    }

                    // Leaf children skip the recursive call and are refreshed here directly.
                    treeChildNode.StateImageIndex = (int)filterEngine.GetItemState(treeChildNode.FullPath);
                }
            }
        }

        /// <summary>
        /// Refresh logic when a node is checked in the tree.  This can trigger
        /// recursive root to leaf, leaf to root tree and list refreshes.  Refreshing
        /// the tree expands nodes, so this should be done sparingly.
        /// </summary>
        private void RefreshCheckStates(TreeNode node)
        {
            // first refresh the current selected node
            node.StateImageIndex = (int)filterEngine.GetItemState(node.FullPath);

            // Ancestors are refreshed before descendants, and the list comes last, after the whole
            // tree reflects the change.
            if (node.Parent != null)
            {
                RefreshUpTree(node.Parent);
            }

            RefreshDownTree(node);

            // finally the list
            TreeNode selectedNode = treeView.SelectedNode;
            // Grid rows belong to the tree's selected node, so each row's path is built as the
            // selected node's FullPath plus a backslash plus the entry Name. For example, node
            // "C:\\Docs" with entry "a.txt" is looked up as "C:\\Docs\\a.txt".
            foreach (DataGridViewRow row in restoreItemDataGridView.Rows)
            {
                FileEntry fileEntry = row.DataBoundItem as FileEntry;
                fileEntry.StateImageIndex = 
                    filterEngine.GetItemState(selectedNode.FullPath + "\\" + fileEntry.Name);
            }
            // refresh the screen
            restoreItemDataGridView.Refresh();
            this.Refresh();
        }

        private void RefreshRadioButtons(FileList fileList, int parentIndex)
        {
            // Finds which version's radio is on. The default is the parent's own date; when
            // VersionList holds the parent's FullName, that stored version's date is used instead.
            // For example, with parent 10:00, a stored version of 09:00, and version rows of 10:00
            // and 09:00, only the 09:00 row becomes Selected.
            DateTime modDate = fileList[parentIndex].LastModifiedDate;
            FileEntry version;
            if (filterEngine.VersionList.TryGetValue(fileList[parentIndex].FullName, out version))
            {
                modDate = version.LastModifiedDate;
            }

            // Iterate the versions setting radio states, the version list will be
            // in the same folder so don't risk a very long running loop
            int rowIndex = parentIndex + 1;
            // Rows are compared by LastModifiedDate alone, so two versions with the same date
            // would both show as Selected.
            while (rowIndex < fileList.Count)
            {
                if (fileList[rowIndex].LastModifiedDate == modDate)
                {
                    fileList[rowIndex].RadioButtonState = RadioState.Selected;
                }
                else
                {
                    fileList[rowIndex].RadioButtonState = RadioState.Unselected;
                }
                // ResetItem makes the binding redraw the row, which picks up the new radio image.
                fileList.ResetItem(rowIndex);

                // If not part of the version list we're finished
                if (!fileList[rowIndex++].IsVersion)
                {
                    break;
                }
            }
        }

        private void ToggleTreeItemCheckState(TreeNode node)
        {
            // The node's current state image is passed in, and the engine applies whatever filter
            // follows from that state. The new state is then read back during the refresh.
            filterEngine.ApplyFilterForCurrentState((TreeNodeCheckState)node.StateImageIndex, node.FullPath);
            RefreshCheckStates(node);

            if (treeCheckDelegate != null)
            {
                treeCheckDelegate();
            }
        }

        /// <summary>
        /// Expand (Collapse) the version tree and create it if necessary by requesting
        /// the data from the backup set when first expanded. If no versions are found
        /// then the tree state is set to NoChildren.
        /// </summary>
        private void ExpandVersionTree(FileList fileList, FileEntry fileEntry, int rowIndex)
        {
            // ignore folders which can't have version children
            if (fileEntry.TreeState == TreeState.NotExpanded)
            {
                // With no VersionsDelegate set, nothing happens and the entry stays NotExpanded,
                // so a later click tries again.
                if (VersionsDelegate != null)
                {
                    List<FileEntry> versions = VersionsDelegate(fileEntry, filterEngine, restoreItemDataGridView);
                    if (versions.Count > 0)
                    {
                        // Versions go in directly under the parent in the order the delegate
                        // returned them. For example, with a parent at row 2 and three versions,
                        // the versions land at rows 3, 4 and 5.
                        int versionRow = 1;
                        fileEntry.TreeState = TreeState.Expanded;
                        foreach (FileEntry version in versions)
                        {
                            fileList.Insert(rowIndex + versionRow++, version);
                        }
                        // Radio states are set once the rows exist, because RefreshRadioButtons
                        // reads them by index.
                        RefreshRadioButtons(fileList, rowIndex);
                    }
                    else
                    {
                        // set a state know it has no versions, even if the folder/file
                        // was previously restored due to a parent override
                        fileEntry.TreeState = TreeState.NoChildren;
                    }
                }
            }
            else if(fileEntry.TreeState == TreeState.Expanded)
            {
                // Collapsing removes the contiguous version rows under the entry. RemoveAt shifts
                // the next row into the same index, so row is never advanced.
                int row = rowIndex + 1;
                while (row < fileList.Count)
                {
                    FileEntry rowEntry = fileList[row];
                    if (!rowEntry.IsVersion)
                    {
                        break;
                    }
                    fileList.RemoveAt(row);
                }
                // Entries in any other TreeState, such as NoChildren, are left untouched by a
                // click or arrow key.
                fileEntry.TreeState = TreeState.NotExpanded;
            }
        }

        private void ToggleListItemRadioButton(FileList fileList, FileEntry fileEntry, int rowIndex)
        {
            // If the parent is checked and the version is selected then remove the version
            // only if this is for the current parent, i.e. if a version is selected, then
            // the parent is restored with the current time and new children versions are 
            // shown from the new backup
            if (fileEntry.Parent.StateImageIndex == TreeNodeCheckState.Checked &&
                  fileEntry.RadioButtonState != RadioState.Selected)
            {
                // When the row just above is the parent, this is its first version, and the first
                // version does not need a VersionList entry. Removing the entry makes
                // RefreshRadioButtons fall back to the parent's own date.
                if (fileList[rowIndex - 1] == fileEntry.Parent)
                {
                    filterEngine.VersionList.Remove(fileEntry.FullName);
                }
                else
                {
                    // For any other version, the entry keyed by this FullName is replaced.
                    // Removing it first avoids the duplicate key exception that Dictionary.Add
                    // would throw.
                    filterEngine.VersionList.Remove(fileEntry.FullName);
                    filterEngine.VersionList.Add(fileEntry.FullName, fileEntry);
                }

                // refresh parent and children
                int parentRow = fileList.IndexOf(fileEntry.Parent);
                RefreshRadioButtons(fileList, parentRow);
            }
        }

        private void ToggleListItemCheckState(TreeNodeCheckState checkState)
        {
            // Called with the state a row must currently have to be toggled. The Select menu
            // passes Unchecked, the Unselect menu passes Checked, and the Space key passes the
            // current row's own state.
            FileList fileList = restoreItemDataGridView.DataSource as FileList;
            foreach (DataGridViewRow row in restoreItemDataGridView.SelectedRows)
            {
                FileEntry entry = row.DataBoundItem as FileEntry;
                if (entry != null)
                {
                    // Rows whose state differs are skipped, so a mixed multi-selection only
                    // toggles the rows that match. An Excluded row counts as Unchecked, so Select
                    // also brings back excluded rows.
                    if ((entry.StateImageIndex == checkState) ||
                        ((entry.StateImageIndex == TreeNodeCheckState.Excluded) &&
                         (checkState == TreeNodeCheckState.Unchecked)))
                    {
                        // apply the filter to the version list only when the version
                        // is selected and the current parent is also selected otherwise
                        // overwrite the parent with its new state and let the 
                        // version list be filled with new parent and version as children
                        filterEngine.ApplyFilterForCurrentState(entry.StateImageIndex, entry.FullName);
                        // The state is read back from the engine instead of being flipped locally,
                        // so the row shows whatever the filter produced.
                        entry.StateImageIndex = filterEngine.GetItemState(entry.FullName);

                        // Refresh children
                        int rowIndex = row.Index + 1;
                        // The version rows under the entry are redrawn because their images depend
                        // on the parent's new state.
                        while (rowIndex < fileList.Count)
                        {
                            FileEntry rowEntry = fileList[rowIndex];
                            if (!rowEntry.IsVersion)
                            {
                                break;
                            }
                            fileList.ResetItem(rowIndex++);
                        }

                        // refresh the current list selected item
                        fileList.ResetItem(row.Index);

                    } // else state unchanged
                }
            }

            // refresh the tree
            TreeNode selectedNode = treeView.SelectedNode;
            // The grid's rows live under the tree's selected node, so that node's ancestors and
            // descendants are refreshed to match the list change.
            RefreshUpTree(selectedNode);
            RefreshDownTree(selectedNode);

            if (treeCheckDelegate != null)
            {
                treeCheckDelegate();
            }
        }

        public void DisplayFileProperties()
        {
            FileProperties properties = new FileProperties();

            // With exactly one row selected, the dialog shows CurrentRow's entry. Any other count,
            // including zero, passes a list of every selected entry.
            if (restoreItemDataGridView.SelectedRows.Count == 1)
            {
                FileEntry selectedItem =
                    restoreItemDataGridView.CurrentRow.DataBoundItem as FileEntry;

                properties.DisplayDialog(selectedItem);
            }
            else
            {
                List<FileEntry> selectedItems = new List<FileEntry>();

                foreach (DataGridViewRow row in restoreItemDataGridView.SelectedRows)
                {
                    FileEntry selectedItem =
                        row.DataBoundItem as FileEntry;
                    selectedItems.Add(selectedItem);
                }
                properties.DisplayDialog(selectedItems);
            }
        }

        /// <summary>
        /// Only the Filename column is rewritten. Its bound value is replaced by an image built
        /// from the entry, the row's selection state and the engine, so icons follow both selection
        /// and check state.
        /// </summary>
        public void FormatGridViewCell(DataGridViewCellFormattingEventArgs e)
        {
            // we need to set the content ourselves due to column checkbox/tri-state support
            if (restoreItemDataGridView.Columns[e.ColumnIndex].Name.Equals("Filename"))
            {
                FileEntry fileEntry = e.Value as FileEntry;
                if (fileEntry != null)
                {
                    e.Value = fileEntry.GetFileNameWithImage(
                        restoreItemDataGridView.Rows[e.RowIndex].Selected,
                        filterEngine, restoreItemDataGridView);
                }
            }
        }

        private void OnRestoreTreeLoad(object sender, EventArgs e)
        {
            try
            {
                // AddStrip cuts the checkbox strip into 16x16 images, and pixels of the given
                // olive colour become transparent.
                stateImageList.ImageSize = new System.Drawing.Size(16, 16);
                stateImageList.TransparentColor = System.Drawing.Color.FromArgb(128, 128, 0);
                stateImageList.Images.AddStrip(Resources.TreeView_Checkboxes);
                treeView.StateImageList = stateImageList;
                // Node icons come from the system image list, which is separate from the state
                // image list used for checkboxes.
                SystemImageListHelper.SetTreeViewImageList(treeView, SysImageList.Instance.ImgList, false);
                // From here on, DataSource is a FileList, and every handler that casts it with "as
                // FileList" relies on this assignment.
                restoreItemDataGridView.DataSource = new FileList();

                HighContrast();
            }
            catch (Exception ex)
            {
                // Any failure during setup is shown to the user and not rethrown, so the control
                // still loads.
                ErrBox.Show(ex);
            }
        }

        private void OnTreeViewClick(object sender, EventArgs e)
        {
            try
            {
                // The event arguments are cast to MouseEventArgs to get the click position; only a
                // hit on the state image toggles the node.
                MouseEventArgs me = e as MouseEventArgs;
                TreeViewHitTestInfo hitTestInfo = treeView.HitTest(me.X, me.Y);

                // only handle clicks on the radio button
                if (hitTestInfo.Location == TreeViewHitTestLocations.StateImage)
                {
                    ToggleTreeItemCheckState(hitTestInfo.Node);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnTreeViewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Space acts on the selected node, and the null check covers an empty tree.
                if ((e.KeyCode == Keys.Space) && (treeView.SelectedNode != null))
                {
                    ToggleTreeItemCheckState(treeView.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnDataGridViewMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTest = restoreItemDataGridView.HitTest(e.X, e.Y);
                // Only clicks in the first column on a data row count; header clicks have a
                // negative row index. The X position inside that column picks the target.
                if ((hitTest.ColumnIndex == 0) && (hitTest.RowIndex >= 0))
                {
                    FileList fileList = restoreItemDataGridView.DataSource as FileList;
                    FileEntry fileEntry = restoreItemDataGridView.Rows[hitTest.RowIndex].DataBoundItem as FileEntry;

                    // the version list triangle
                    if (e.X < 20)
                    {
                        ExpandVersionTree(fileList, fileEntry, hitTest.RowIndex);
                    }

                    // the checkbox
                    else if (e.X >= 20 && e.X < 40 && !fileEntry.IsVersion)
                    {
                        // The same toggle as the tree, applied to the entry's own full name. The
                        // row's image is redrawn by the ResetItem at the end of this handler.
                        filterEngine.ApplyFilterForCurrentState(fileEntry.StateImageIndex, fileEntry.FullName);

                        // Refresh children
                        int rowIndex = hitTest.RowIndex + 1;
                        while (rowIndex < fileList.Count)
                        {
                            FileEntry rowEntry = fileList[rowIndex];
                            if (!rowEntry.IsVersion)
                            {
                                break;
                            }
                            fileList.ResetItem(rowIndex++);
                        }

                        // refresh the tree
                        TreeNode selectedNode = treeView.SelectedNode;
                        RefreshUpTree(selectedNode);
                        RefreshDownTree(selectedNode);

                        if (treeCheckDelegate != null)
                        {
                            treeCheckDelegate();
                        }
                    }

                    // the radio state
                    else if (e.X >= 30 && e.X < 50 && fileEntry.IsVersion)
                    {
                        // Radio handling also redraws the parent and siblings through
                        // RefreshRadioButtons.
                        ToggleListItemRadioButton(fileList, fileEntry, hitTest.RowIndex);
                    }

                    // Runs for every click in the first column, so the clicked row is redrawn even
                    // when no band matched.
                    fileList.ResetItem(hitTest.RowIndex);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnDataGridViewDefaultCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                FormatGridViewCell(e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Sorting reorders version rows away from their parents. The first pass strips every
        /// version row, and the second pass reinserts versions under each entry still marked
        /// Expanded.
        /// </summary>
        private void OnDataGridViewSorted(object sender, EventArgs e)
        {
            try
            {
                FileList fileList = restoreItemDataGridView.DataSource as FileList;

                int rowIndex = 0;
                while (rowIndex < fileList.Count)
                {
                    if (fileList[rowIndex].IsVersion)
                    {
                        // The index is only advanced when no row was removed, because RemoveAt
                        // shifts the next row into the same place.
                        fileList.RemoveAt(rowIndex);
                    }
                    else
                    {
                        rowIndex++;
                    }
                }

                rowIndex = 0;
                while (rowIndex < fileList.Count)
                {
                    if (fileList[rowIndex].TreeState == TreeState.Expanded)
                    {
                        // These rows come from the entry's own GetVersions rather than the
                        // VersionsDelegate, so expanded entries are rebuilt without asking the
                        // host again.
                        List<FileEntry> versions = fileList[rowIndex].GetVersions();
                        if (versions.Count > 0)
                        {
                            int versionRow = 1;
                            foreach (FileEntry version in versions)
                            {
                                fileList.Insert(rowIndex + versionRow++, version);
                            }
                            RefreshRadioButtons(fileList, rowIndex);
                        }
                    }
                    // After an insert, the loop steps through the new version rows before it
                    // reaches the next entry.
                    rowIndex++;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnDataGridViewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Space && restoreItemDataGridView.CurrentRow != null)
                {
                    FileEntry fileEntry = restoreItemDataGridView.CurrentRow.DataBoundItem as FileEntry;

                    // Space on a version row moves the radio, and on an entry it toggles the
                    // check. Passing the row's own state means every selected row with that state
                    // is toggled along with it.
                    if(fileEntry.IsVersion)
                    {
                        FileList fileList = restoreItemDataGridView.DataSource as FileList;
                        ToggleListItemRadioButton(fileList, fileEntry, restoreItemDataGridView.CurrentRow.Index);
                    }
                    else
                    {
                        ToggleListItemCheckState(fileEntry.StateImageIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnContextMenuStripOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (restoreItemDataGridView.CurrentRow != null)
                {
                    // we need to enable or disable the menu items if the selected items are
                    // not a homogeneous group (all deleted or all restored)
                    bool isRestored = false;
                    // Collects whether the selection has Checked rows and non-Checked rows. The
                    // loop stops early once both are seen, since the result can't change after
                    // that.
                    bool isDeleted = false;
                    foreach (DataGridViewRow row in restoreItemDataGridView.SelectedRows)
                    {
                        FileEntry entry = row.DataBoundItem as FileEntry;
                        if (entry.StateImageIndex == TreeNodeCheckState.Checked)
                        {
                            isRestored = true;
                        }
                        else
                        {
                            isDeleted = true;
                        }

                        if (isRestored && isDeleted)
                        {
                            break;
                        }
                    }

                    unselectToolStripMenuItem.Enabled = false;
                    selectToolStripMenuItem.Enabled = false;

                    // Unselect is enabled when any row is Checked, and Select when any row is in
                    // another state, so a mixed selection enables both.
                    if (isRestored)
                    {
                        unselectToolStripMenuItem.Enabled = true;
                    }
                    if (isDeleted)
                    {
                        selectToolStripMenuItem.Enabled = true;
                    }
                }
                else
                {
                    // With no current row, the menu is not shown at all.
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnSelectToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Unchecked is passed so that only unchecked or excluded rows are acted on; see
                // ToggleListItemCheckState.
                ToggleListItemCheckState(TreeNodeCheckState.Unchecked);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnUnselectToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Checked is passed so that only checked rows are acted on.
                ToggleListItemCheckState(TreeNodeCheckState.Checked);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnPropertiesToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                DisplayFileProperties();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Double clicking a file should also open it
        /// </summary>
        private void OnDataGridViewCellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A double click on a header row, where the index is negative, does not open
                // anything.
                if (e.RowIndex >= 0 && HandleOpenFileDelegate != null)
                {
                    HandleOpenFileDelegate();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Call the delegate to open the file or folder
        /// </summary>
        private void OnOpenToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (HandleOpenFileDelegate != null)
                {
                    // Warn the users if they are opening more than five files
                    if (restoreItemDataGridView.SelectedRows.Count > 5)
                    {
                        String confirmMessage = String.Format(Resources.OpenFilesWarning,
                            restoreItemDataGridView.SelectedRows.Count);

                        DialogResult result = MsgBox.Show(confirmMessage,
                            Resources.OpenFilesCaption, MessageBoxButtons.YesNo);

                        if (result == DialogResult.Yes)
                        {
                            HandleOpenFileDelegate();
                        }
                    }
                    else
                    {
                        HandleOpenFileDelegate();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Right selections don't change the selection therefore never update the cell width (if
        /// a different cell is left clicked on the selection is lost again)
        /// </summary>
        private void OnDataGridViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Ignore column headers
                if (e.RowIndex >= 0)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        // Setting CurrentCell on a right click makes CurrentRow the row under the
                        // pointer. The context menu's Opening handler relies on that row being
                        // set.
                        restoreItemDataGridView.CurrentCell = restoreItemDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Allow arrow keys and enter dataGridView for accessibility
        /// </summary>
        private void OnDataGridViewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (restoreItemDataGridView.CurrentRow != null)
                {
                    FileList fileList = restoreItemDataGridView.DataSource as FileList;
                    FileEntry fileEntry = restoreItemDataGridView.CurrentRow.DataBoundItem as FileEntry;

                    // expand (collapse) verion tree
                    if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
                    {
                        ExpandVersionTree(fileList, fileEntry, restoreItemDataGridView.CurrentRow.Index);
                    }

                    // Open the file or folder
                    if (e.KeyCode == Keys.Enter)
                    {
                        if (HandleOpenFileDelegate != null)
                        {
                            HandleOpenFileDelegate();
                        }
                        // The Enter key is marked as handled so the grid doesn't process it
                        // further after the open request.
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
    }
}
