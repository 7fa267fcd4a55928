/*
 * Gathers the parameters for report 305 from six child collectors: branch, last days, chart type,
 * node group, node name pattern and node tier. Set, Get and Verify call them in that order on one
 * shared parameter list. Verification stops at the first child that fails, and that child supplies
 * the control to focus. OnBranchChanged refreshes the node-group choices for the branch currently
 * selected.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_0
{
    public partial class Rpc305_NodeBackupTotal : System.Windows.Controls.UserControl, IReportParamCollector
    {
        public Rpc305_NodeBackupTotal()
        {
			InitializeComponent();
        }

		int IReportParamCollector.ReportId
        {
            // Fixed id that pairs this collector with report 305.
            get { return 305; }
        }

        string IReportParamCollector.ReportName
        {
            get { return Resource.WPFDashboard.NodeDataProtectedTitle; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return Resource.WPFDashboard.NodeDataProtectedDescription; }
        }

        System.Windows.UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(Dashboard.Common.ParamString.IParamList paramList)
        {
            this.branchCollector.SetParameters(paramList);
            this.lastDaysCollector.SetParameters(paramList);
            this.chartTypeCollector.SetParameters(paramList);
            // The node-group collector selects the stored name only if it is already among its
            // combo items, which LoadGroups fills.
            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);
        }

        Dashboard.Common.ParamString.IParamList IReportParamCollector.GetParameters()
        {
            // Built new on every call; each child adds its own parameter keys.
            Dashboard.Common.ParamString.IParamList paramList = Dashboard.Common.ParamString.ParamStringFactory.CreateParamList();

            this.branchCollector.GetParameters(paramList);
            this.lastDaysCollector.GetParameters(paramList);
            this.chartTypeCollector.GetParameters(paramList);
            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);

            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(Dashboard.Common.ParamString.IParamList paramList, System.Windows.Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
			// Each failing child shows its own warning and sets controlToFocus before returning
			// false, so the value just passes through.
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

            // Node-group verification always succeeds, so this check never stops the chain.
            if (!this.nodeGroupCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.nodeNamePatternCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.nodeTierCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

			// Reset on success, since every earlier call assigned it as an out parameter.
			controlToFocus = null;
			return true;
        }

        /// <summary>
        /// Passes the branch collector's existence flag and current branch to LoadGroups. No branch
        /// collapses the group filter, and otherwise the groups for that branch are loaded from
        /// cache or the service.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
