using System;
using System.IO;
using System.Windows.Forms;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.UIControl;

namespace Alvovio.GIR.SharePointControl
{
    /// <summary>
    /// Asks where SharePoint documents are restored to (a folder, optionally all in one folder)
    /// and what happens to files already there.
    /// </summary>
    public class RecoveryOptionsDlg : BaseDialogView
    {
        private TextBox locationTextBox = new TextBox();
        private Button browseButton = new Button();
        private CheckBox singleFolderCheckBox = new CheckBox();
        private RadioButton overwriteRadioButton = new RadioButton();
        private RadioButton promptRadioButton = new RadioButton();
        private RadioButton neverOverwriteRadioButton = new RadioButton();
        private FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

        public RecoveryOptionsDlg()
        {
            Label locationLabel = new Label();
            locationLabel.SetBounds(12, 12, 540, 16);
            locationLabel.Text = UIControl.Properties.Resources.RestoreFolderName;
            locationTextBox.SetBounds(12, 32, 450, 20);
            browseButton.SetBounds(470, 30, 80, 23);
            browseButton.Text = "...";
            singleFolderCheckBox.SetBounds(12, 60, 540, 20);
            singleFolderCheckBox.Text = "SingleFolder";
            overwriteRadioButton.SetBounds(12, 100, 540, 20);
            overwriteRadioButton.Text = UIControl.Properties.Resources.OverwriteWarning;
            promptRadioButton.SetBounds(12, 124, 540, 20);
            promptRadioButton.Text = UIControl.Properties.Resources.ReplaceFile;
            neverOverwriteRadioButton.SetBounds(12, 148, 540, 20);
            neverOverwriteRadioButton.Text = UIControl.Properties.Resources.OverwriteError;
            neverOverwriteRadioButton.Checked = true;
            ContentArea.Controls.AddRange(new Control[] { locationLabel, locationTextBox, browseButton, singleFolderCheckBox,
                overwriteRadioButton, promptRadioButton, neverOverwriteRadioButton });
            locationTextBox.TextChanged += OnLocationTextChanged;
            browseButton.Click += OnBrowseButtonClick;
        }

        /// <summary>
        /// Location is the full path of the folder, without a trailing backslash.
        /// </summary>
        public RestoreOptions GetFileRestoreOptions()
        {
            RestoreOptions restoreOptions = new RestoreOptions();
            restoreOptions.RestoreToOriginalLocation = false;
            restoreOptions.Location = Path.GetFullPath(locationTextBox.Text.Trim()).TrimEnd('\\');
            restoreOptions.SingleFolder = singleFolderCheckBox.Checked;
            if (overwriteRadioButton.Checked)
                restoreOptions.Overwrite = RestoreOptions.OverwriteRule.Always;
            else if (promptRadioButton.Checked)
                restoreOptions.Overwrite = RestoreOptions.OverwriteRule.Prompt;
            else
                restoreOptions.Overwrite = RestoreOptions.OverwriteRule.Never;
            return restoreOptions;
        }

        protected override void Localize()
        {
            okButton.Text = UIControl.Properties.Resources.OKText;
            cancelButton.Text = UIControl.Properties.Resources.CancelText;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            locationTextBox.Text = GlobalSettings.Instance.InitialDirectory + "\\" + UIControl.Properties.Resources.RestoreFolderName;
        }

        protected override void OnOkClick(object sender, EventArgs e)
        {
            string path = locationTextBox.Text.Trim();
            if (path.StartsWith(@"\\") && !IsValidUNCPath(path)) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnLocationTextChanged(object sender, EventArgs e)
        {
            string path = locationTextBox.Text.Trim();
            okButton.Enabled = path.Length > 0 && IsValidDirectory(path);
        }

        private void OnBrowseButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (locationTextBox.Text.Trim().Length > 0) folderBrowserDialog.SelectedPath = locationTextBox.Text.Trim();
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK) locationTextBox.Text = folderBrowserDialog.SelectedPath;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
    }
}
