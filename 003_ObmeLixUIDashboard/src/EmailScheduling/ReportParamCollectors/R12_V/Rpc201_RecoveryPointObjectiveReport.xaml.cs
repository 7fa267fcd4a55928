/*
 * Collects the scheduling parameters for report 201 through five child collectors declared in the
 * XAML: branch, last days, node group, node name pattern and node tier. Each operation passes one
 * parameter list through them in that order, and verification stops at the first failing child. A
 * branch change reloads the node group choices.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    /// <summary>
    /// Rpc201_RecoveryPointObjectiveReport.xaml 的交互逻辑
    /// </summary>
    public partial class Rpc201_RecoveryPointObjectiveReport : UserControl, IReportParamCollector
    {
        public Rpc201_RecoveryPointObjectiveReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector members

        /// <summary>
        /// Fixed identifier of the report this control edits parameters for.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 201; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.RPO_Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.RPO_Description; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Five children only, with no top count, chart type or drill-in collector, so those keys
        /// are never loaded from the list here.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            //Report related parameters
            this.branchCollector.SetParameters(paramList);
            this.lastDaysCollector.SetParameters(paramList);
            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);
        }

        /// <summary>
        /// A fresh list on each call holds only what the five children write into it.
        /// </summary>
        IParamList IReportParamCollector.GetParameters()
        {
            IParamList paramList = ParamStringFactory.CreateParamList();

            //Report related parameters
            this.branchCollector.GetParameters(paramList);
            this.lastDaysCollector.GetParameters(paramList);
            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Stops at the first failing child and returns its controlToFocus unchanged; if both
        /// branch and node tier fail, only the branch is reported.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!this.branchCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.lastDaysCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.nodeGroupCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.nodeNamePatternCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.nodeTierCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            // All five checks passed, so there is nothing to focus.
            controlToFocus = null;
            return true;
        }

        #endregion

        /// <summary>
        /// Reloads the node group choices from the branch collector's current branch and whether it
        /// exists.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
