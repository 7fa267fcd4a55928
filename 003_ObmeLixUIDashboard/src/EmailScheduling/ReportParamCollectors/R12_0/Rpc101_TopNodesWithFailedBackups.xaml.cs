/*
 * Collects the scheduling parameters for report 101 by passing one parameter list through six
 * child collectors declared in the XAML: branch, last days, top count, node group, node name
 * pattern and node tier. Loading, gathering and verifying visit the children in the same order,
 * and verifying stops at the first child that fails. A branch change reloads the node group
 * choices from the branch collector.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_0
{
    /// <summary>
    /// Rpc101_TopNodesWithFailedBackups.xaml 的交互逻辑
    /// </summary>
    public partial class Rpc101_TopNodesWithFailedBackups : UserControl, IReportParamCollector
    {
        public Rpc101_TopNodesWithFailedBackups()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        /// <summary>
        /// Fixed identifier of the report whose parameters this control edits.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 101; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.TopBackupFailedNdRepTitle; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.TopBackupFailedNdRepDesc; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Unlike report 501, there is no chart type or drill-in collector here, so this control
        /// never loads those keys from the list.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            //Report related parameters
            this.branchCollector.SetParameters(paramList);
            this.lastDaysCollector.SetParameters(paramList);
            this.topCountCollector.SetParameters(paramList);
            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);
        }

        /// <summary>
        /// Builds a new list on each call from the six children only; unlike report 501 it adds no
        /// backup-type entry.
        /// </summary>
        IParamList IReportParamCollector.GetParameters()
        {
            IParamList paramList = ParamStringFactory.CreateParamList();

            //Report related parameters
            this.branchCollector.GetParameters(paramList);
            this.lastDaysCollector.GetParameters(paramList);
            this.topCountCollector.GetParameters(paramList);
            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Returns false as soon as one child fails, leaving controlToFocus as that child set it;
        /// with a bad day count and a bad top count, only the day count is reported.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!this.branchCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.lastDaysCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.topCountCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.nodeGroupCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.nodeNamePatternCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.nodeTierCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            // All six checks passed, so no control needs focus.
            controlToFocus = null;
            return true;
        }

        #endregion

        /// <summary>
        /// Keeps the node group list in step with the selected branch, passing whether that branch
        /// exists along with the branch itself.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
