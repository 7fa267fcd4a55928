namespace Alvovio.GIR.UIControl
{
    partial class RestoreLogDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreLogDlg));
            this.exportLinkLabel = new System.Windows.Forms.LinkLabel();
            this.filterLabel = new System.Windows.Forms.Label();
            this.filterComboBox = new System.Windows.Forms.ComboBox();
            this.detailsRichTextBox = new System.Windows.Forms.RichTextBox();
            this.detailsLabel = new System.Windows.Forms.Label();
            this.restoreLogDataGridView = new System.Windows.Forms.DataGridView();
            this.severityDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.destinationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.restoreReportListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.restoreLogDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.restoreReportListBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.exportLinkLabel);
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            this.BaseButtonBar.Controls.SetChildIndex(this.exportLinkLabel, 0);
            this.BaseButtonBar.Controls.SetChildIndex(this.okButton, 0);
            this.BaseButtonBar.Controls.SetChildIndex(this.cancelButton, 0);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.restoreLogDataGridView);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // exportLinkLabel
            // 
            this.BaseButtonBar.SetAutoResize508Label(this.exportLinkLabel, true);
            resources.ApplyResources(this.exportLinkLabel, "exportLinkLabel");
            this.exportLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.exportLinkLabel.Name = "exportLinkLabel";
            this.exportLinkLabel.TabStop = true;
            this.exportLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnExportLinkLabelLinkClicked);
            // 
            // filterLabel
            // 
            resources.ApplyResources(this.filterLabel, "filterLabel");
            this.filterLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.filterLabel.Name = "filterLabel";
            // 
            // filterComboBox
            // 
            resources.ApplyResources(this.filterComboBox, "filterComboBox");
            this.filterComboBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.filterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterComboBox.FormattingEnabled = true;
            this.filterComboBox.Name = "filterComboBox";
            this.filterComboBox.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxSelectedIndexChanged);
            // 
            // detailsRichTextBox
            // 
            resources.ApplyResources(this.detailsRichTextBox, "detailsRichTextBox");
            this.detailsRichTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.detailsRichTextBox.DetectUrls = false;
            this.detailsRichTextBox.Name = "detailsRichTextBox";
            this.detailsRichTextBox.ReadOnly = true;
            // 
            // detailsLabel
            // 
            resources.ApplyResources(this.detailsLabel, "detailsLabel");
            this.detailsLabel.Name = "detailsLabel";
            // 
            // restoreLogDataGridView
            // 
            this.restoreLogDataGridView.AllowUserToAddRows = false;
            this.restoreLogDataGridView.AllowUserToDeleteRows = false;
            this.restoreLogDataGridView.AllowUserToResizeRows = false;
            this.restoreLogDataGridView.AutoGenerateColumns = false;
            this.restoreLogDataGridView.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.restoreLogDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.restoreLogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.restoreLogDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.severityDataGridViewImageColumn,
            this.Filename,
            this.destinationDataGridViewTextBoxColumn});
            this.restoreLogDataGridView.DataSource = this.restoreReportListBindingSource;
            resources.ApplyResources(this.restoreLogDataGridView, "restoreLogDataGridView");
            this.restoreLogDataGridView.Name = "restoreLogDataGridView";
            this.restoreLogDataGridView.ReadOnly = true;
            this.restoreLogDataGridView.RowHeadersVisible = false;
            this.restoreLogDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.restoreLogDataGridView.SelectionChanged += new System.EventHandler(this.OnDataGridViewSelectionChanged);
            // 
            // severityDataGridViewImageColumn
            // 
            this.severityDataGridViewImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.severityDataGridViewImageColumn.DataPropertyName = "Severity";
            resources.ApplyResources(this.severityDataGridViewImageColumn, "severityDataGridViewImageColumn");
            this.severityDataGridViewImageColumn.Name = "severityDataGridViewImageColumn";
            this.severityDataGridViewImageColumn.ReadOnly = true;
            // 
            // Filename
            // 
            this.Filename.DataPropertyName = "Filename";
            resources.ApplyResources(this.Filename, "Filename");
            this.Filename.Name = "Filename";
            this.Filename.ReadOnly = true;
            // 
            // destinationDataGridViewTextBoxColumn
            // 
            this.destinationDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.destinationDataGridViewTextBoxColumn.DataPropertyName = "Destination";
            resources.ApplyResources(this.destinationDataGridViewTextBoxColumn, "destinationDataGridViewTextBoxColumn");
            this.destinationDataGridViewTextBoxColumn.Name = "destinationDataGridViewTextBoxColumn";
            this.destinationDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // restoreReportListBindingSource
            // 
            this.restoreReportListBindingSource.AllowNew = false;
            this.restoreReportListBindingSource.DataSource = typeof(RestoreReportList);
            this.restoreReportListBindingSource.Filter = "";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "txt";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "SeverityType";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // RestoreLogDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.filterComboBox);
            this.Controls.Add(this.filterLabel);
            this.Controls.Add(this.detailsLabel);
            this.Controls.Add(this.detailsRichTextBox);
            this.Name = "RestoreLogDlg";
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.detailsRichTextBox, 0);
            this.Controls.SetChildIndex(this.detailsLabel, 0);
            this.Controls.SetChildIndex(this.filterLabel, 0);
            this.Controls.SetChildIndex(this.filterComboBox, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.restoreLogDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.restoreReportListBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label filterLabel;
        private System.Windows.Forms.ComboBox filterComboBox;
        private System.Windows.Forms.RichTextBox detailsRichTextBox;
        private System.Windows.Forms.Label detailsLabel;
        private System.Windows.Forms.DataGridView restoreLogDataGridView;
        private System.Windows.Forms.BindingSource restoreReportListBindingSource;
        private System.Windows.Forms.LinkLabel exportLinkLabel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewImageColumn severityDataGridViewImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Filename;
        private System.Windows.Forms.DataGridViewTextBoxColumn destinationDataGridViewTextBoxColumn;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

    }
}
