/*
 * Gathers the parameters for report 105 by combining six child collectors: branch, last days,
 * chart type, backup type, job name pattern and list drill-in data. Set, Get and Verify each pass
 * through the children in that same order over one shared parameter list. The result is a single
 * list of parameters for the report.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_0
{
    public partial class Rpc105_JobBackupStatus : System.Windows.Controls.UserControl, IReportParamCollector
    {
        public Rpc105_JobBackupStatus()
        {
			InitializeComponent();
        }

		int IReportParamCollector.ReportId
        {
            // Fixed id that pairs this collector with report 105.
            get { return 105; }
        }

        string IReportParamCollector.ReportName
        {
            get { return Resource.WPFDashboard.BackupJobStatusTitle; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return Resource.WPFDashboard.BackupJobStatusDescription; }
        }

        System.Windows.UIElement IReportParamCollector.View
        {
            // The control itself is the view that gets hosted.
            get { return this; }
        }

        void IReportParamCollector.SetParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList)
        {
            // Each child reads only its own keys from the same list, so the order here only
            // affects when each child's controls change.
            this.branchCollector.SetParameters(paramList);
            this.lastDaysCollector.SetParameters(paramList);
            this.chartTypeCollector.SetParameters(paramList);
            this.backupTypeCollector.SetParameters(paramList);
            this.jobNamePatternCollector.SetParameters(paramList);
            this.listDrillInDataCollector.SetParameters(paramList);
        }

        ObmeLix.UI.Dashboard.Common.ParamString.IParamList IReportParamCollector.GetParameters()
        {
            // A fresh list is built on every call, and each child adds its own keys to it.
            ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList = ObmeLix.UI.Dashboard.Common.ParamString.ParamStringFactory.CreateParamList();

            this.branchCollector.GetParameters(paramList);
            this.lastDaysCollector.GetParameters(paramList);
            this.chartTypeCollector.GetParameters(paramList);
            this.backupTypeCollector.GetParameters(paramList);
            this.jobNamePatternCollector.GetParameters(paramList);
            this.listDrillInDataCollector.GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Runs the children in order and stops at the first one that fails. That child has already
        /// shown its message and set controlToFocus, so the result is passed back unchanged and
        /// later children are not checked.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, System.Windows.Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
			if (!this.branchCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.lastDaysCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.chartTypeCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.backupTypeCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.jobNamePatternCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.listDrillInDataCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

			// On success controlToFocus is reset, because the last child call also assigned it.
			controlToFocus = null;
			return true;
        }
    }
}
