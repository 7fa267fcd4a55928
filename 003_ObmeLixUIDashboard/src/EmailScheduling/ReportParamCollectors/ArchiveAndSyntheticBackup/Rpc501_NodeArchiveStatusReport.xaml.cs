/*
 * Collects the scheduling parameters for report 501 through seven child collector controls
 * declared in the XAML: branch, last days, chart type, node group, node name pattern, node tier
 * and drill-in list. Loading, gathering and verifying each pass one parameter list through those
 * children in the same fixed order. Gathering also adds a backup-type entry built from
 * BackupType.ArchiveBackup that no control on the form sets. A branch change reloads the node
 * group choices from the branch collector.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.ArchiveAndSyntheticBackup
{
    /// <summary>
    /// Rpc501_NodeArchiveStatusReport.xaml 的交互逻辑
    /// </summary>
    public partial class Rpc501_NodeArchiveStatusReport : UserControl, IReportParamCollector
    {
        public Rpc501_NodeArchiveStatusReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        /// <summary>
        /// Fixed identifier of the report this control edits parameters for; the sibling collectors
        /// return their own numbers, such as 101 and 201.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 501; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.NodeArchiveStatusReport_Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.NodeArchiveStatusReport_Desc; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Hands the same list to every child so each can fill its own fields; nothing is cleared
        /// or reset here first.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            this.branchCollector.SetParameters(paramList);
            this.lastDaysCollector.SetParameters(paramList);
            this.chartTypeCollector.SetParameters(paramList);
            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);
            this.listDrillInDataCollector.SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A new list is built on every call, so entries from an earlier call never carry over
            // into this one.
            IParamList paramList = ParamStringFactory.CreateParamList();

            this.branchCollector.GetParameters(paramList);
            this.lastDaysCollector.GetParameters(paramList);
            this.chartTypeCollector.GetParameters(paramList);
            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);
            this.listDrillInDataCollector.GetParameters(paramList);
            // Not tied to any control: every list this method returns carries the archive backup
            // type, converted to its report parameter form by BackupTypeUtility.
            paramList.Add(ReportParameters.BackupType, BackupTypeUtility.BackupTypeToReportParameterValue(BackupType.ArchiveBackup));

            return paramList;
        }

        /// <summary>
        /// Checks stop at the first child that fails, and that child has already set controlToFocus
        /// so the caller can move focus there; with both a bad day count and a bad node tier, only
        /// the day count is reported.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!this.branchCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.lastDaysCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.chartTypeCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.nodeGroupCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.nodeNamePatternCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.nodeTierCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            if (!this.listDrillInDataCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;

            // Reached only when all seven checks pass, so there is no control to focus.
            controlToFocus = null;
            return true;
        }

        #endregion

        /// <summary>
        /// Reloads the node group choices from the branch collector's current branch and whether it
        /// exists, so the groups offered follow the selected branch.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
