/*
 * Shows a dialog where the user picks where recovered files go and what to do when a file already
 * exists. The user can restore to the original location or to a typed or browsed folder, and can
 * choose overwrite, prompt or never. Control handlers keep the OK button and the
 * alternate-location controls in step with the chosen radio button and the path text. OK runs
 * location checks before closing. Afterwards the caller reads the choices through
 * GetFileRestoreOptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.UIControl;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    public class RecoveryOptionsDlg : BaseDialogView
    {
        private IContainer components;
        private TextBox alternateLocationTextBox;
        private FolderBrowserDialog folderBrowserDialog;
        private Label restoreOptionsLabel;
        private RadioButton originalLocationRadioButton;
        private RadioButton alternateLocationRadionButton;
        private CheckBox singleFolderCheckBox;
        private GroupBox restoreFilesToGroupBox;
        private GroupBox overwriteGroupBox;
        private RadioButton neverOverwriteRadioButton;
        private RadioButton promptRadioButton;
        private RadioButton overwriteRadioButton;
        private Label fileRestoreLabel;
        private Alvovio.UI.Controls.PelvetroButton browseButton;
        /// <summary>
        /// Server whose drives are checked against this machine's drives when restoring to the
        /// original location; the protected constructor leaves it null.
        /// </summary>
        private RecoveryServerNode recoveryServerNode = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryOptionsDlg));
            this.alternateLocationTextBox = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.restoreOptionsLabel = new System.Windows.Forms.Label();
            this.originalLocationRadioButton = new System.Windows.Forms.RadioButton();
            this.alternateLocationRadionButton = new System.Windows.Forms.RadioButton();
            this.singleFolderCheckBox = new System.Windows.Forms.CheckBox();
            this.restoreFilesToGroupBox = new System.Windows.Forms.GroupBox();
            this.browseButton = new Alvovio.UI.Controls.PelvetroButton();
            this.overwriteGroupBox = new System.Windows.Forms.GroupBox();
            this.neverOverwriteRadioButton = new System.Windows.Forms.RadioButton();
            this.promptRadioButton = new System.Windows.Forms.RadioButton();
            this.overwriteRadioButton = new System.Windows.Forms.RadioButton();
            this.fileRestoreLabel = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.restoreFilesToGroupBox.SuspendLayout();
            this.overwriteGroupBox.SuspendLayout();
            this.SuspendLayout();

            // BaseButtonBar
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");

            // ContentArea
            this.ContentArea.Controls.Add(this.fileRestoreLabel);
            this.ContentArea.Controls.Add(this.restoreOptionsLabel);
            this.ContentArea.Controls.Add(this.overwriteGroupBox);
            this.ContentArea.Controls.Add(this.restoreFilesToGroupBox);
            resources.ApplyResources(this.ContentArea, "ContentArea");

            // alternateLocationTextBox
            resources.ApplyResources(this.alternateLocationTextBox, "alternateLocationTextBox");
            this.alternateLocationTextBox.Name = "alternateLocationTextBox";
            this.alternateLocationTextBox.TextChanged += new System.EventHandler(this.OnAlternateLocationTextBoxTextChanged);

            // restoreOptionsLabel
            resources.ApplyResources(this.restoreOptionsLabel, "restoreOptionsLabel");
            this.restoreOptionsLabel.Name = "restoreOptionsLabel";

            // originalLocationRadioButton
            resources.ApplyResources(this.originalLocationRadioButton, "originalLocationRadioButton");
            this.originalLocationRadioButton.Checked = true;
            this.originalLocationRadioButton.Name = "originalLocationRadioButton";
            this.originalLocationRadioButton.TabStop = true;
            this.originalLocationRadioButton.UseVisualStyleBackColor = true;
            this.originalLocationRadioButton.CheckedChanged += new System.EventHandler(this.OnOriginalLocationRadioButtonCheckedChanged);

            // alternateLocationRadionButton
            resources.ApplyResources(this.alternateLocationRadionButton, "alternateLocationRadionButton");
            this.alternateLocationRadionButton.Name = "alternateLocationRadionButton";
            this.alternateLocationRadionButton.UseVisualStyleBackColor = true;
            this.alternateLocationRadionButton.CheckedChanged += new System.EventHandler(this.OnAlternateLocationRadionButtonCheckedChanged);

            // singleFolderCheckBox
            resources.ApplyResources(this.singleFolderCheckBox, "singleFolderCheckBox");
            this.singleFolderCheckBox.Name = "singleFolderCheckBox";
            this.singleFolderCheckBox.UseVisualStyleBackColor = true;

            // restoreFilesToGroupBox
            this.restoreFilesToGroupBox.Controls.Add(this.browseButton);
            this.restoreFilesToGroupBox.Controls.Add(this.originalLocationRadioButton);
            this.restoreFilesToGroupBox.Controls.Add(this.singleFolderCheckBox);
            this.restoreFilesToGroupBox.Controls.Add(this.alternateLocationTextBox);
            this.restoreFilesToGroupBox.Controls.Add(this.alternateLocationRadionButton);
            resources.ApplyResources(this.restoreFilesToGroupBox, "restoreFilesToGroupBox");
            this.restoreFilesToGroupBox.Name = "restoreFilesToGroupBox";
            this.restoreFilesToGroupBox.TabStop = false;

            // browseButton
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.UseVisualStyleBackColor = false;
            this.browseButton.Click += new System.EventHandler(this.OnBrowseButtonClick);

            // overwriteGroupBox
            this.overwriteGroupBox.Controls.Add(this.neverOverwriteRadioButton);
            this.overwriteGroupBox.Controls.Add(this.promptRadioButton);
            this.overwriteGroupBox.Controls.Add(this.overwriteRadioButton);
            resources.ApplyResources(this.overwriteGroupBox, "overwriteGroupBox");
            this.overwriteGroupBox.Name = "overwriteGroupBox";
            this.overwriteGroupBox.TabStop = false;

            // neverOverwriteRadioButton
            resources.ApplyResources(this.neverOverwriteRadioButton, "neverOverwriteRadioButton");
            this.neverOverwriteRadioButton.Name = "neverOverwriteRadioButton";
            this.neverOverwriteRadioButton.UseVisualStyleBackColor = true;

            // promptRadioButton
            resources.ApplyResources(this.promptRadioButton, "promptRadioButton");
            this.promptRadioButton.Name = "promptRadioButton";
            this.promptRadioButton.UseVisualStyleBackColor = true;

            // overwriteRadioButton
            resources.ApplyResources(this.overwriteRadioButton, "overwriteRadioButton");
            this.overwriteRadioButton.Checked = true;
            this.overwriteRadioButton.Name = "overwriteRadioButton";
            this.overwriteRadioButton.TabStop = true;
            this.overwriteRadioButton.UseVisualStyleBackColor = true;

            // fileRestoreLabel
            resources.ApplyResources(this.fileRestoreLabel, "fileRestoreLabel");
            this.fileRestoreLabel.Name = "fileRestoreLabel";

            // RecoveryOptionsDlg
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "RecoveryOptionsDlg";
            this.Load += new System.EventHandler(this.OnRecoveryOptionsDlgLoad);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.restoreFilesToGroupBox.ResumeLayout(false);
            this.restoreFilesToGroupBox.PerformLayout();
            this.overwriteGroupBox.ResumeLayout(false);
            this.overwriteGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public RecoveryOptionsDlg(RecoveryServerNode recoveryServerNode)
        {
            InitializeComponent();
            // The original-location radio is checked in InitializeComponent before its
            // CheckedChanged handler is attached, so that handler never ran; the browse button is
            // disabled here to match.
            browseButton.Enabled = false;
            this.recoveryServerNode = recoveryServerNode;
        }

        /// <summary>
        /// For items that have no original location to go back to (SharePoint documents): only a
        /// folder can be chosen, and files already there are not overwritten unless the user says so.
        /// </summary>
        protected RecoveryOptionsDlg()
            : this((RecoveryServerNode)null)
        {
            originalLocationRadioButton.Enabled = false;
            alternateLocationRadionButton.Checked = true;
            neverOverwriteRadioButton.Checked = true;
        }

        protected override void Localize()
        {
            okButton.Text = UIControl.Properties.Resources.OKText;
            cancelButton.Text = UIControl.Properties.Resources.CancelText;
        }

        public RestoreOptions GetFileRestoreOptions()
        {
            RestoreOptions restoreOption = new RestoreOptions();
            // Location is filled in either way; when restoring to the original location it is just
            // the trimmed text box content, without path expansion.
            restoreOption.RestoreToOriginalLocation = originalLocationRadioButton.Checked;
            // Runs only for the alternate location, whose text must be accepted by
            // Path.GetFullPath; the original location needs no path.
            string altLocation = alternateLocationTextBox.Text.Trim();
            if (!originalLocationRadioButton.Checked)
            {
                altLocation = Path.GetFullPath(altLocation);
            }
            // Only one trailing backslash is removed, so "D:\Restore\" becomes "D:\Restore". A
            // bare root such as "D:\" becomes "D:".
            if (altLocation.EndsWith("\\"))
            {
                altLocation = altLocation.Substring(0, altLocation.Length - 1);
            }
            restoreOption.Location = altLocation;
            restoreOption.SingleFolder = singleFolderCheckBox.Checked;

            // The radio buttons are tested in order, so NeverOverwrite is the fallback when
            // neither of the other two is checked.
            if (overwriteRadioButton.Checked)
            {
                restoreOption.Overwrite = RestoreOptions.OverwriteRule.Overwrite;
            }
            else if (promptRadioButton.Checked)
            {
                restoreOption.Overwrite = RestoreOptions.OverwriteRule.Prompt;
            }
            else
            {
                restoreOption.Overwrite = RestoreOptions.OverwriteRule.NeverOverwrite;
            }

            return restoreOption;
        }

        protected override void HighContrast()
        {
            this.BackColor = Color.Black;
        }

        #region Event Handlers

        private void OnRecoveryOptionsDlgLoad(object sender, EventArgs e)
        {
            try
            {
                // Setting Text fires OnAlternateLocationTextBoxTextChanged, so the OK button state
                // is worked out again for this default path.
                alternateLocationTextBox.Text = GlobalSettings.Instance.InitialDirectory
                    + "\\" + UIControl.Properties.Resources.RestoreFolderName;
            }
            catch (Exception ex)
            {
                // Each handler catches exceptions and shows them with ErrBox, so an error is
                // reported instead of escaping the event.
                ErrBox.Show(ex);
            }
        }

        private void OnAlternateLocationRadionButtonCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                alternateLocationTextBox.Enabled = true;
                singleFolderCheckBox.Enabled = true;
                browseButton.Enabled = true;
                // The OK button is enabled only for a non-empty path that IsValidDirectory
                // accepts. The path is checked after trimming, but the empty test uses the raw
                // text.
                okButton.Enabled = alternateLocationTextBox.Text.Length > 0
                    && IsValidDirectory(alternateLocationTextBox.Text.Trim());
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnOriginalLocationRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                alternateLocationTextBox.Enabled = false;
                singleFolderCheckBox.Enabled = false;
                browseButton.Enabled = false;
                // Restoring to the original location needs no path, so OK is always allowed here;
                // the drive checks happen later in OnOkClick.
                okButton.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnAlternateLocationTextBoxTextChanged(object sender, EventArgs e)
        {
            try
            {
                // && binds tighter than ||, so OK is enabled when the original location is chosen,
                // or when the text is non-empty and a valid directory.
                okButton.Enabled = originalLocationRadioButton.Checked
                    || alternateLocationTextBox.Text.Length > 0
                    && IsValidDirectory(alternateLocationTextBox.Text.Trim());
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnBrowseButtonClick(object sender, EventArgs e)
        {
            try
            {
                string path = alternateLocationTextBox.Text.Trim();

                // A path that starts with two backslashes is treated as a UNC path; if
                // IsValidUNCPath rejects it, the browser is not opened at all.
                if ((path.StartsWith(@"\\") && !IsValidUNCPath(path)))
                {
                    return;
                }

                // The current text is used as the browser's starting folder only when it is
                // non-empty.
                if (!string.IsNullOrEmpty(path))
                {
                    folderBrowserDialog.SelectedPath = path;
                }

                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Writing the chosen folder back fires TextChanged, which re-checks OK.
                    alternateLocationTextBox.Text = folderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        #endregion

        protected override void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                StringBuilder messages = new StringBuilder();

                // Unlike the browse button, a non-UNC alternate path gets no further check here
                // and the dialog closes. If neither radio is checked, both branches are skipped
                // and the dialog also closes with OK.
                if (alternateLocationRadionButton.Checked)
                {
                    string path = alternateLocationTextBox.Text.Trim();
                    // Returning leaves the dialog open with DialogResult unset.
                    if (path.StartsWith(@"\\") && !IsValidUNCPath(path))
                    {
                        return;
                    }
                }
                else if (originalLocationRadioButton.Checked)
                {
                    // Each drive of the server is looked up by exact string equality of drive.Text
                    // against the local logical drive names, for example "C:\".
                    List<RecoveryDriveNode> drives = FilesAndFoldersSearchEngine.GetDrives(recoveryServerNode);
                    string[] logicalDrives = Directory.GetLogicalDrives();
                    bool hasValid = false;
                    bool match;

                    foreach (RecoveryDriveNode drive in drives)
                    {
                        match = false;
                        for (int i = 0; i < logicalDrives.Length; i++)
                        {
                            if (logicalDrives[i] == drive.Text)
                            {
                                match = true;
                                hasValid = true;
                                break;
                            }
                        }

                        // Unmatched drives are gathered into a comma-separated list, for example
                        // "E:\, F:\", to be shown in the messages below.
                        if (!match)
                        {
                            if (string.IsNullOrEmpty(messages.ToString()))
                            {
                                messages.Append(drive.Text);
                            }
                            else
                            {
                                messages.AppendFormat(", {0}", drive.Text);
                            }
                        }
                    }

                    // When no drive matches, including when the server has no drives at all,
                    // InvalidDrive is shown and the dialog stays open. With no drives, the list in
                    // the message is empty.
                    if (!hasValid)
                    {
                        MsgBox.Show(string.Format(UIControl.Properties.Resources.InvalidDrive, messages.ToString()));
                        return;
                    }

                    // When some drives match and others do not, the user confirms; answering No
                    // keeps the dialog open.
                    if (!string.IsNullOrEmpty(messages.ToString()))
                    {
                        if (DialogResult.No == MsgBox.Show(
                               string.Format(UIControl.Properties.Resources.SomeInvalidDrive, 
                                messages.ToString()), 
                               Application.ProductName, MessageBoxButtons.YesNo))
                        {
                            return;
                        }
                    }
                }

                // DialogResult must be set before Close so that the caller sees OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
    }
}
