namespace Alvovio.GIR.ExchangeMailControl
{
    partial class MessageList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageList));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewInOutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upperPanel = new System.Windows.Forms.Panel();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchFrame = new System.Windows.Forms.TextBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.headerImageList = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openMessagesThread = new System.ComponentModel.BackgroundWorker();
            this.forwardMessagesThread = new System.ComponentModel.BackgroundWorker();
            this.dataGridView = new Alvovio.GIR.UIControl.CustomDataGridView();
            this.messageCollectionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.searchResultList = new System.Windows.Forms.BindingSource(this.components);
            this.severityDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.deletedTimeDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.hasAttachmentDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.fromDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subjectDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receivedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sizeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isSupportedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.toDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            this.upperPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageCollectionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultList)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Empty");
            this.imageList.Images.SetKeyName(1, "LowImportance");
            this.imageList.Images.SetKeyName(2, "HighImportance");
            this.imageList.Images.SetKeyName(3, "Paperclip");
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewInOutlookToolStripMenuItem,
            this.toolStripSeparator1,
            this.forwardToolStripMenuItem,
            this.recoverEmailToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuStripOpening);
            // 
            // viewInOutlookToolStripMenuItem
            // 
            resources.ApplyResources(this.viewInOutlookToolStripMenuItem, "viewInOutlookToolStripMenuItem");
            this.viewInOutlookToolStripMenuItem.Name = "viewInOutlookToolStripMenuItem";
            this.viewInOutlookToolStripMenuItem.Click += new System.EventHandler(this.OnViewInOutlook);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // forwardToolStripMenuItem
            // 
            this.forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
            resources.ApplyResources(this.forwardToolStripMenuItem, "forwardToolStripMenuItem");
            this.forwardToolStripMenuItem.Click += new System.EventHandler(this.OnForward);
            // 
            // recoverEmailToolStripMenuItem
            // 
            this.recoverEmailToolStripMenuItem.Name = "recoverEmailToolStripMenuItem";
            resources.ApplyResources(this.recoverEmailToolStripMenuItem, "recoverEmailToolStripMenuItem");
            this.recoverEmailToolStripMenuItem.Click += new System.EventHandler(this.OnRecoverEmailToolStripMenuItemClick);
            // 
            // upperPanel
            // 
            this.upperPanel.BackgroundImage = Alvovio.GIR.UIControl.Properties.Resources.HighlanderHeaderTile;
            resources.ApplyResources(this.upperPanel, "upperPanel");
            this.upperPanel.Controls.Add(this.searchButton);
            this.upperPanel.Controls.Add(this.searchTextBox);
            this.upperPanel.Controls.Add(this.searchFrame);
            this.upperPanel.Controls.Add(this.titleLabel);
            this.upperPanel.Name = "upperPanel";
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.BackColor = System.Drawing.Color.White;
            this.searchButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.searchButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.searchButton.Image = Alvovio.GIR.UIControl.Properties.Resources.Search;
            this.searchButton.Name = "searchButton";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.MouseLeave += new System.EventHandler(this.OnSearchButtonMouseLeave);
            this.searchButton.Click += new System.EventHandler(this.OnSearchButtonClick);
            this.searchButton.MouseEnter += new System.EventHandler(this.OnSearchButtonMouseEnter);
            // 
            // searchTextBox
            // 
            resources.ApplyResources(this.searchTextBox, "searchTextBox");
            this.searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.searchTextBox.CausesValidation = false;
            this.searchTextBox.ForeColor = System.Drawing.Color.LightGray;
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.TextChanged += new System.EventHandler(this.OnSearchTextBoxTextChanged);
            this.searchTextBox.Leave += new System.EventHandler(this.OnSearchTextBoxLeave);
            this.searchTextBox.Enter += new System.EventHandler(this.OnSearchTextBoxEnter);
            // 
            // searchFrame
            // 
            resources.ApplyResources(this.searchFrame, "searchFrame");
            this.searchFrame.BackColor = System.Drawing.Color.White;
            this.searchFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchFrame.Name = "searchFrame";
            this.searchFrame.ReadOnly = true;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Name = "titleLabel";
            // 
            // headerImageList
            // 
            this.headerImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.headerImageList, "headerImageList");
            this.headerImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "msg";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnSaveFileDialogFileOk);
            // 
            // openMessagesThread
            // 
            this.openMessagesThread.WorkerSupportsCancellation = true;
            this.openMessagesThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnOpenMessagesThreadDoWork);
            // 
            // forwardMessagesThread
            // 
            this.forwardMessagesThread.WorkerSupportsCancellation = true;
            this.forwardMessagesThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnForwardMessagesThreadDoWork);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.severityDataGridViewImageColumn,
            this.deletedTimeDataGridViewImageColumn,
            this.hasAttachmentDataGridViewImageColumn,
            this.fromDataGridViewTextBoxColumn,
            this.subjectDataGridViewTextBoxColumn,
            this.receivedDataGridViewTextBoxColumn,
            this.sizeDataGridViewTextBoxColumn,
            this.isSupportedDataGridViewCheckBoxColumn,
            this.toDataGridViewTextBoxColumn});
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridView.DataSource = this.messageCollectionBindingSource;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView.RowTemplate.Height = 18;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.StandardTab = true;
            this.dataGridView.Enter += new System.EventHandler(this.OnDataGridViewEnter);
            this.dataGridView.DoubleClick += new System.EventHandler(this.OnDataGridViewDoubleClick);
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnDataGridViewCellMouseDown);
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnDataGridViewCellFormatting);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnDataGridViewKeyDown);
            // 
            // messageCollectionBindingSource
            // 
            this.messageCollectionBindingSource.DataSource = typeof(EmailMessageItemCollection);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "DeletedTime";
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Received";
            this.dataGridViewTextBoxColumn1.FillWeight = 120F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // searchResultList
            // 
            this.searchResultList.DataSource = typeof(EmailMessageItemCollection);
            // 
            // severityDataGridViewImageColumn
            // 
            this.severityDataGridViewImageColumn.DataPropertyName = "Severity";
            resources.ApplyResources(this.severityDataGridViewImageColumn, "severityDataGridViewImageColumn");
            this.severityDataGridViewImageColumn.Name = "severityDataGridViewImageColumn";
            this.severityDataGridViewImageColumn.ReadOnly = true;
            this.severityDataGridViewImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.severityDataGridViewImageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // deletedTimeDataGridViewImageColumn
            // 
            this.deletedTimeDataGridViewImageColumn.DataPropertyName = "DeletedTime";
            resources.ApplyResources(this.deletedTimeDataGridViewImageColumn, "deletedTimeDataGridViewImageColumn");
            this.deletedTimeDataGridViewImageColumn.Name = "deletedTimeDataGridViewImageColumn";
            this.deletedTimeDataGridViewImageColumn.ReadOnly = true;
            this.deletedTimeDataGridViewImageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // hasAttachmentDataGridViewImageColumn
            // 
            this.hasAttachmentDataGridViewImageColumn.DataPropertyName = "HasAttachment";
            resources.ApplyResources(this.hasAttachmentDataGridViewImageColumn, "hasAttachmentDataGridViewImageColumn");
            this.hasAttachmentDataGridViewImageColumn.Name = "hasAttachmentDataGridViewImageColumn";
            this.hasAttachmentDataGridViewImageColumn.ReadOnly = true;
            this.hasAttachmentDataGridViewImageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // fromDataGridViewTextBoxColumn
            // 
            this.fromDataGridViewTextBoxColumn.DataPropertyName = "From";
            resources.ApplyResources(this.fromDataGridViewTextBoxColumn, "fromDataGridViewTextBoxColumn");
            this.fromDataGridViewTextBoxColumn.Name = "fromDataGridViewTextBoxColumn";
            this.fromDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // subjectDataGridViewTextBoxColumn
            // 
            this.subjectDataGridViewTextBoxColumn.DataPropertyName = "Subject";
            resources.ApplyResources(this.subjectDataGridViewTextBoxColumn, "subjectDataGridViewTextBoxColumn");
            this.subjectDataGridViewTextBoxColumn.Name = "subjectDataGridViewTextBoxColumn";
            this.subjectDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // receivedDataGridViewTextBoxColumn
            // 
            this.receivedDataGridViewTextBoxColumn.DataPropertyName = "Received";
            resources.ApplyResources(this.receivedDataGridViewTextBoxColumn, "receivedDataGridViewTextBoxColumn");
            this.receivedDataGridViewTextBoxColumn.Name = "receivedDataGridViewTextBoxColumn";
            this.receivedDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // sizeDataGridViewTextBoxColumn
            // 
            this.sizeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sizeDataGridViewTextBoxColumn.DataPropertyName = "Size";
            resources.ApplyResources(this.sizeDataGridViewTextBoxColumn, "sizeDataGridViewTextBoxColumn");
            this.sizeDataGridViewTextBoxColumn.Name = "sizeDataGridViewTextBoxColumn";
            this.sizeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // isSupportedDataGridViewCheckBoxColumn
            // 
            this.isSupportedDataGridViewCheckBoxColumn.DataPropertyName = "IsSupported";
            resources.ApplyResources(this.isSupportedDataGridViewCheckBoxColumn, "isSupportedDataGridViewCheckBoxColumn");
            this.isSupportedDataGridViewCheckBoxColumn.Name = "isSupportedDataGridViewCheckBoxColumn";
            this.isSupportedDataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // toDataGridViewTextBoxColumn
            // 
            this.toDataGridViewTextBoxColumn.DataPropertyName = "To";
            resources.ApplyResources(this.toDataGridViewTextBoxColumn, "toDataGridViewTextBoxColumn");
            this.toDataGridViewTextBoxColumn.Name = "toDataGridViewTextBoxColumn";
            this.toDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // MessageList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(203, 208, 215);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.upperPanel);
            this.Name = "MessageList";
            this.Load += new System.EventHandler(this.OnMessageListLoad);
            this.contextMenuStrip.ResumeLayout(false);
            this.upperPanel.ResumeLayout(false);
            this.upperPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageCollectionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel upperPanel;
        private System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ImageList headerImageList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem viewInOutlookToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem forwardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recoverEmailToolStripMenuItem;
        public System.ComponentModel.BackgroundWorker openMessagesThread;
        public System.ComponentModel.BackgroundWorker forwardMessagesThread;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.TextBox searchFrame;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.BindingSource messageCollectionBindingSource;
        private System.Windows.Forms.BindingSource searchResultList;
        public Alvovio.GIR.UIControl.CustomDataGridView dataGridView;
        private System.Windows.Forms.DataGridViewImageColumn severityDataGridViewImageColumn;
        private System.Windows.Forms.DataGridViewImageColumn deletedTimeDataGridViewImageColumn;
        private System.Windows.Forms.DataGridViewImageColumn hasAttachmentDataGridViewImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fromDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subjectDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn receivedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sizeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isSupportedDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn toDataGridViewTextBoxColumn;
    }
}
