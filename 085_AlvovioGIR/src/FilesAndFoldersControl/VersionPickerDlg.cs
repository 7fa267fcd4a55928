/*
 * Shows a modal list of a folder's backup versions (recovery points) and lets the user tick which
 * ones are selected. DisplayDialog stores the folder and then shows the dialog; OnLoad fills a
 * details ListView with one row per recovery point, in folder order, using checkbox images as
 * state images. The mouse and Space-key handlers change those images, and OnOkClick copies Checked
 * or Unchecked back into each point's IsSelected by matching row index to folder index. The
 * default recovery point is drawn gray-checked, and none of the handlers change it or write it
 * back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.GIR.UIControl;
using Alvovio.GIR.UIControl.Properties;
using Alvovio.GIR.MessageObjectProcessor;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    /// <summary>
    /// Backup Versions
    /// </summary>
    public class VersionPickerDlg : BaseDialogView
    {
        /// <summary>
        /// Each value is a StateImageIndex, picking the image at that position in the checkbox
        /// strip loaded in OnLoad.
        /// </summary>
        enum CheckMark : byte
        {
            None = 0,
            Unchecked = 1,
            Checked = 2,
            PartialCheck = 3,
            GrayChecked = 4,
            GrayUnchecked = 5,
            GrayPartialCheck = 6,
            Excluded = 7
        }

        /// <summary>
        /// OnLoad and OnOkClick read this without a null check, so it must be set through
        /// DisplayDialog before the dialog loads.
        /// </summary>
        private RecoveryPointFolder recoveryPointFolder;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource recoveryPointFolderBindingSource;
        private System.Windows.Forms.ListView versionListView;
        private System.Windows.Forms.ColumnHeader backupTimeColumnHeader;


        public VersionPickerDlg()
        {
            this.InitializeComponent();
        }

        protected override void Localize()
        {
            // Replaces the button texts applied from resources in InitializeComponent with the
            // shared OK and Cancel strings.
            this.okButton.Text = GIR.UIControl.Properties.Resources.OKText;
            this.cancelButton.Text = GIR.UIControl.Properties.Resources.CancelText;
        }

        public System.Windows.Forms.DialogResult DisplayDialog(RecoveryPointFolder recoveryPointFolder)
        {
            #region Store

            this.recoveryPointFolder = recoveryPointFolder;

            #endregion

            #region Shows dialog

            // The folder is stored first because OnLoad runs during ShowDialog and reads it.
            return this.ShowDialog(ParentForm);

            #endregion
        }

        /// <summary>
        /// Only the background changes here; otherwise InitializeComponent sets it to white.
        /// </summary>
        protected override void HighContrast()
        {
            // apply black background color to the main dialog.
            BackColor = Color.Black;
        }

        /// <summary>
        /// Toggle the check box of the selected items.
        /// If the current item is selected, then toggle the check mark of all selected item respectively,
        /// i.e., if the current item is checked, then uncheck all selected items, and vice versa. 
        /// </summary>
        /// <param name="toggleCheck">target toggle state.</param>
        private void ToggleItems(bool toggleCheck)
        {
            ListViewItem itemToToggle;
            // Gives every selected row the same target state rather than flipping each one. For
            // example, if the selected rows A (checked) and B (unchecked) are toggled with false,
            // both end up unchecked.
            foreach (ListViewItem item in this.versionListView.SelectedItems)
            {
                // Rows in any other state, such as the gray default row, are left alone.
                if (item.StateImageIndex == (int)CheckMark.Checked
                    || item.StateImageIndex == (int)CheckMark.Unchecked)
                {
                    itemToToggle = item;
                    if (toggleCheck)
                    {
                        itemToToggle.StateImageIndex = (int)CheckMark.Checked;
                    }
                    else
                    {
                        itemToToggle.StateImageIndex = (int)CheckMark.Unchecked;
                    }
                }
            }
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            try
            {
                // Add the state image

                ImageList checkboxImageList = new ImageList();
                // The 16-pixel size makes AddStrip cut the strip into 16-pixel-wide frames, so
                // frame n is state image n.
                checkboxImageList.ImageSize = new Size(16, 16);
                checkboxImageList.TransparentColor = Color.FromArgb(128, 128, 0);   //make sure the checkbox image is consistent with treeview image even if they are saved by different pic editors
                checkboxImageList.Images.AddStrip(GIR.UIControl.Properties.Resources.TreeView_Checkboxes);
                this.versionListView.StateImageList = checkboxImageList;

                // If this index falls outside 0 to Count-1, no row is drawn gray.
                int defaultRecoveryPointIndex = this.recoveryPointFolder.GetDefaultRecoveryPointIndex();

                for (int recoveryPointIndex = 0; recoveryPointIndex < this.recoveryPointFolder.Count; recoveryPointIndex++)
                {
                    RecoveryPoint recoveryPoint = this.recoveryPointFolder[recoveryPointIndex];

                    ListViewItem item = new ListViewItem();
                    item.Text = recoveryPoint.BackupTime.ToString();

                    // The default row wins over IsSelected, so it shows gray-checked even when
                    // IsSelected is false.
                    if (recoveryPointIndex == defaultRecoveryPointIndex)
                    {
                        item.ForeColor = Color.Gray;
                        item.StateImageIndex = (int)CheckMark.GrayChecked;
                    }
                    else if (recoveryPoint.IsSelected)
                    {
                        item.StateImageIndex = (int)CheckMark.Checked;
                    }
                    else
                    {
                        item.StateImageIndex = (int)CheckMark.Unchecked;
                    }

                    // Rows are added in folder order, so row i stands for recoveryPointFolder[i],
                    // which OnOkClick depends on.
                    this.versionListView.Items.Add(item);
                }
            }
            catch (System.Exception ex)
            {
                ErrBox.Show(ex);
            }


        }

        private void OnListViewMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                MouseEventArgs args = e as MouseEventArgs;
                ListViewHitTestInfo info = this.versionListView.HitTest(args.X, args.Y);
                // if the item's checkbox is clicked.
                if (info.Location == ListViewHitTestLocations.StateImage)
                {
                    ListViewItem item = info.Item;
                    // On a selected row, the clicked row's state sets the target for the whole
                    // selection: check all if it is unchecked, otherwise uncheck all.
                    if (item.Selected)
                    {
                        bool toggleCheck = false;
                        if (item.StateImageIndex == (int)CheckMark.Unchecked)
                            toggleCheck = true;
                        this.ToggleItems(toggleCheck);
                    }
                    else
                    {
                        // An unselected row flips on its own; gray rows match neither branch and
                        // stay unchanged.
                        if (item.StateImageIndex == (int)CheckMark.Unchecked)
                        {
                            item.StateImageIndex = (int)CheckMark.Checked;
                        }
                        else if (item.StateImageIndex == (int)CheckMark.Checked)
                        {
                            item.StateImageIndex = (int)CheckMark.Unchecked;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnListViewKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Space)
                {
                    bool toggleCheck = false;

                    // The focused row only sets the target state; ToggleItems applies it to the
                    // selected rows, which may not include the focused one.
                    ListViewItem item = this.versionListView.FocusedItem;
                    // if there is a focused item
                    if (item != null)
                    {
                        if (item.StateImageIndex == (int)CheckMark.Unchecked)
                            toggleCheck = true;
                        this.ToggleItems(toggleCheck);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        protected override void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                // check the result

                for (int i = 0; i < this.versionListView.Items.Count; i++)
                {
                    ListViewItem item = this.versionListView.Items[i];
                    // Gray or other rows are skipped, so the default point's IsSelected keeps its
                    // previous value.
                    if (item.StateImageIndex == (int)CheckMark.Checked)
                    {
                        // Uses the row index as the folder index, matching the order in which
                        // OnLoad added the rows.
                        this.recoveryPointFolder[i].IsSelected = true;
                    }
                    else if (item.StateImageIndex == (int)CheckMark.Unchecked)
                    {
                        this.recoveryPointFolder[i].IsSelected = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

		protected override void Dispose(bool disposing)
		{
			// The container holds the binding source created in InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region InitializeComponent

        /// <summary>
        /// The binding source only records the RecoveryPointFolder type; the list rows are built by
        /// hand in OnLoad. The MouseUp and KeyPress handlers are attached to the list here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionPickerDlg));
            this.recoveryPointFolderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.versionListView = new System.Windows.Forms.ListView();
            this.backupTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.BaseButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recoveryPointFolderBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // recoveryPointFolderBindingSource
            // 
            this.recoveryPointFolderBindingSource.DataSource = typeof(Alvovio.GIR.MessageObjectProcessor.RecoveryPointFolder);
            // 
            // versionListView
            // 
            this.versionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.backupTimeColumnHeader});
            resources.ApplyResources(this.versionListView, "versionListView");
            this.versionListView.Name = "versionListView";
            this.versionListView.UseCompatibleStateImageBehavior = false;
            this.versionListView.View = System.Windows.Forms.View.Details;
            this.versionListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseUp);
            this.versionListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnListViewKeyPress);
            // 
            // backupTimeColumnHeader
            // 
            resources.ApplyResources(this.backupTimeColumnHeader, "backupTimeColumnHeader");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.versionListView);
            this.Name = "VersionPickerDlg";
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.versionListView, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recoveryPointFolderBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
