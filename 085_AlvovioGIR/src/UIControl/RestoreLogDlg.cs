/*
 * Shows a list of restore reports in a grid, with a filter, a details pane and a text export.
 * DisplayDialog binds the list to the binding source and opens the dialog modally. OnLoad then
 * fills the filter box and selects "all", which fires the index-change handler that binds the
 * grid. The two filtered lists are rebuilt from the bound list each time a filter is chosen, and
 * export writes whatever rows the grid currently shows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Alvovio.GIR.MessageObjectProcessor;

namespace Alvovio.GIR.UIControl
{
    public partial class RestoreLogDlg : BaseDialogView
    {
        /// <summary>
        /// Holds only Error reports, rebuilt by CreateFilters.
        /// </summary>
        private RestoreReportList errorList = new RestoreReportList();
        /// <summary>
        /// Holds both Error and Warning reports, rebuilt by CreateFilters.
        /// </summary>
        private RestoreReportList errorWarningList = new RestoreReportList();

        #region Constructor

        public RestoreLogDlg()
        {
            InitializeComponent();
        }
        #endregion

        protected override void Localize()
        {
            // Turns the dialog into a single-button dialog: OK takes Cancel's position and Cancel
            // is hidden.
            this.okButton.Location = this.cancelButton.Location;
            this.cancelButton.Visible = false;
            okButton.Text = Properties.Resources.OKText;
            cancelButton.Text = Properties.Resources.CancelText;
        }
        #region Public Methods

        public DialogResult DisplayDialog(RestoreReportList reportList)
        {
            // Must be set before ShowDialog, because OnLoad's filter selection binds the grid from
            // this source.
            this.restoreReportListBindingSource.DataSource = reportList;

            DebugController.OutputDebugInfo(reportList.Count + " files supplied for restore operation.");

            return this.ShowDialog(ParentForm);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears both lists first so that repeated filter changes do not duplicate entries. An
        /// error goes into both lists, a warning only into the combined list, and any other
        /// severity into neither. For example, Error, Warning, Error gives two entries in errorList
        /// and three in errorWarningList.
        /// </summary>
        private void CreateFilters()
        {
            // Clear the parent lists.
            errorList.Clear();
            errorWarningList.Clear();

            // Extract all the Error and Error/Warnings list.
            RestoreReportList reportList = restoreReportListBindingSource.DataSource as RestoreReportList;
            foreach (RestoreReport report in reportList)
            {
                if (report.SeverityType == ReportSeverity.Error)
                {
                    errorList.Add(report);
                    errorWarningList.Add(report);
                }
                else if (report.SeverityType == ReportSeverity.Warning)
                {
                    errorWarningList.Add(report);
                }
            }
        }

        #endregion

        #region Event Handlers

        protected override void OnLoad(object sender, EventArgs e)
        {
            try
            {
                // Setup the filter options list.
                this.filterComboBox.Items.Clear();
                this.filterComboBox.Items.Add(Properties.Resources.AllItems);
                this.filterComboBox.Items.Add(Properties.Resources.ErrorsAndWarnings);
                this.filterComboBox.Items.Add(Properties.Resources.ErrorsOnly);

                // Selecting the first entry fires OnComboBoxSelectedIndexChanged, which performs
                // the initial grid binding.
                this.filterComboBox.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }
        
        private void OnDataGridViewSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                this.detailsRichTextBox.Clear();

                // Shows only the description of the first selected row; the break stops after one
                // row.
                foreach (DataGridViewRow row in this.restoreLogDataGridView.SelectedRows)
                {
                    RestoreReport report = row.DataBoundItem as RestoreReport;

                    this.detailsRichTextBox.Text += report.Description;
                    break;
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.detailsRichTextBox.Clear();

                // The cases follow the order in which OnLoad added the items: 0 all, 1 errors and
                // warnings, 2 errors only.
                switch (this.filterComboBox.SelectedIndex)
                {
                    case 0:
                        // Show all records.
                        this.restoreLogDataGridView.DataSource = this.restoreReportListBindingSource.DataSource;
                        break;

                    case 1:
                        // Show errors/warnings records.
                        CreateFilters();
                        this.restoreLogDataGridView.DataSource = this.errorWarningList;
                        break;

                    case 2:
                        // Show errors only records.
                        CreateFilters();
                        this.restoreLogDataGridView.DataSource = this.errorList;
                        break;
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnExportLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                saveFileDialog.FileName = Properties.Resources.RestoreLog;

                if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    StreamWriter writer = new StreamWriter(saveFileDialog.FileName);
                    if (writer != null)
                    {
                        writer.WriteLine("-------------------------------------------");
                        writer.WriteLine(string.Format("--- {0} ---", DateTime.Now));
                        writer.WriteLine("-------------------------------------------");

                        // Walks the grid rows, so the export contains only the records that match
                        // the active filter.
                        foreach (DataGridViewRow row in restoreLogDataGridView.Rows)
                        {
                            RestoreReport report = row.DataBoundItem as RestoreReport;
                            report.PrintReport(writer);
                        }

                        writer.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        protected override void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult to OK makes DisplayDialog return OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        #endregion
    }
}
