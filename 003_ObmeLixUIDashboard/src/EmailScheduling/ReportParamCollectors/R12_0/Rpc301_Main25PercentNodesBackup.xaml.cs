/*
 * Gathers the parameters for report 301 from five child collectors: branch, last days, node group,
 * node name pattern and node tier. Set, Get and Verify pass through them in that order over one
 * shared list, and the first failing check ends verification. OnBranchChanged keeps the node-group
 * choices in step with the branch currently chosen.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_0
{
    public partial class Rpc301_Main25PercentNodesBackup : System.Windows.Controls.UserControl, IReportParamCollector
    {
        public Rpc301_Main25PercentNodesBackup()
        {
			InitializeComponent();
        }

		int IReportParamCollector.ReportId
        {
            // Fixed id that pairs this collector with report 301.
            get { return 301; }
        }

        string IReportParamCollector.ReportName
        {
            get { return Resource.WPFDashboard.Main25Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return Resource.WPFDashboard.Main25Description; }
        }

        System.Windows.UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(Dashboard.Common.ParamString.IParamList paramList)
        {
            this.branchCollector.SetParameters(paramList);
            this.lastDaysCollector.SetParameters(paramList);
            // The node group is applied after the branch. Its combo box only selects a name that
            // LoadGroups has already put into its items.
            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);
        }

        Dashboard.Common.ParamString.IParamList IReportParamCollector.GetParameters()
        {
            // A new list on every call; each child adds its own keys to it.
            Dashboard.Common.ParamString.IParamList paramList = Dashboard.Common.ParamString.ParamStringFactory.CreateParamList();

            this.branchCollector.GetParameters(paramList);
            this.lastDaysCollector.GetParameters(paramList);
            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);

            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(Dashboard.Common.ParamString.IParamList paramList, System.Windows.Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
			// The first failing child has already warned the user and set controlToFocus, so
			// returning at once keeps that focus target.
			if (!this.branchCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.lastDaysCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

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

			// Cleared on success because the last child call also assigned it.
			controlToFocus = null;
			return true;
        }

        /// <summary>
        /// Reloads the node groups from the branch collector's current state. A missing branch
        /// hides the group filter, and a new branch refills the list from cache or the service.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
