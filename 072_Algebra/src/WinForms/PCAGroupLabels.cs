/*
 * Dialog that asks for a group label in an editable combo box, whose list and suggestions come
 * from SetupKnownLabels. OK, by button or by Enter since it is the AcceptButton, closes the dialog
 * only when the trimmed text is non-empty. Cancel or Escape closes it with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Algebra.WinForms
{
    public class PCAGroupLabels : Form
    {
        private Button btnOK;
        private Button btnCancel;
        public ComboBox cbDatalabel;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        public PCAGroupLabels()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Adds to both the dropdown list and the autocomplete source. Repeated calls append, so a
        /// label passed twice appears twice.
        /// </summary>
        public void SetupKnownLabels(string[] knownGroups)
        {
            cbDatalabel.Items.AddRange(knownGroups);
            cbDatalabel.AutoCompleteCustomSource.AddRange(knownGroups);
        }

        public string GroupLabel
        {
            get { return cbDatalabel.Text.Trim(); }
            set { cbDatalabel.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With an empty label DialogResult stays unset and the form stays open, because btnOK
            // carries no DialogResult of its own.
            if (GroupLabel != "")
                this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PCAGroupLabels));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbDatalabel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbDatalabel
            // 
            this.cbDatalabel.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbDatalabel.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cbDatalabel.FormattingEnabled = true;
            resources.ApplyResources(this.cbDatalabel, "cbDatalabel");
            this.cbDatalabel.Name = "cbDatalabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PCAGroupLabels
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbDatalabel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PCAGroupLabels";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
