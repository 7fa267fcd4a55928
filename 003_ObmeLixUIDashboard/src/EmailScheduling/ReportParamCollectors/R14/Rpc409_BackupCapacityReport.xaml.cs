/*
 * Collects the parameters of report 409, the backup capacity report, by delegating to five child
 * collectors for branch, backup type, node group, node name pattern and node tier. Set and get
 * pass one shared IParamList through the children in that fixed order, and verification stops at
 * the first child that rejects its values. OnBranchChanged refreshes the node groups so they match
 * the branch currently chosen.
 */
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    public partial class Rpc409_BackupCapacityReport : UserControl, IReportParamCollector
    {
        public Rpc409_BackupCapacityReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        
        /// <summary>
        /// Fixed report number returned to callers of IReportParamCollector.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 409; }
        }

        
        string IReportParamCollector.ReportName
        {
            get { return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupCapacityReport_Title; }
        }

        
        string IReportParamCollector.ReportDescription
        {
            get { return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupCapacityReport_Desc; }
        }

        /// <summary>
        /// The collector itself is the view shown to the user.
        /// </summary>
        System.Windows.UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            this.branchCollector.SetParameters(paramList);
            this.backupTypeCollector.SetParameters(paramList);
            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A fresh list is built on each call, and each child adds its own entries to it.
            IParamList paramList = ParamStringFactory.CreateParamList();
            this.branchCollector.GetParameters(paramList);
            this.backupTypeCollector.GetParameters(paramList);
            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);
            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            // The first failing child decides the result and leaves its control in controlToFocus;
            // later children are not checked.
            if (!this.branchCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!this.backupTypeCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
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

            // Reached only when all five children pass, so no control needs focus.
            controlToFocus = null;
            return true;
        }
        #endregion

        private void OnBranchChanged()
        {
            // Passes whether a branch exists along with the branch itself, so the group list
            // follows the branch selection.
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
