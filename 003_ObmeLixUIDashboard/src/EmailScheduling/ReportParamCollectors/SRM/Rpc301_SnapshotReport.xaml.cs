/*
 * Gathers the parameters for report 301 from five child collectors: branch, report type, node
 * group, node name pattern and node tier. The form delegates all of its work to these children
 * through their ICollectorControl interface. Loading and reading go through one parameter list
 * that every child shares. Validation walks the children in a fixed order and returns the first
 * failure together with the control that should get focus. Changing the branch reloads the node
 * groups, so the group choices match the selected branch.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.SRM
{
    /// <summary>
    /// Rpc301_SnapshotReport.xaml 的交互逻辑
    /// </summary>
    public partial class Rpc301_SnapshotReport : UserControl, IReportParamCollector
    {
        public Rpc301_SnapshotReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        /// <summary>
        /// Report id 301 is what links this parameter form to its report.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 301; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.ReportName_SnapshotReport; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.ReportDesc_SnapshotReport; }
        }

        /// <summary>
        /// Returns this control, so the host shows the form itself rather than a separate view.
        /// </summary>
        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Each child picks its own values out of the one shared list. The call order matches
        /// GetParameters and VerifyParameters.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)branchCollector).SetParameters(paramList);
            ((ICollectorControl)reportTypeCollector).SetParameters(paramList);
            ((ICollectorControl)nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)nodeTierCollector).SetParameters(paramList);
        }

        /// <summary>
        /// A new list from ParamStringFactory is filled by each child in order and then returned.
        /// Calling this twice gives two independent lists.
        /// </summary>
        IParamList IReportParamCollector.GetParameters()
        {
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((ICollectorControl)branchCollector).GetParameters(paramList);
            ((ICollectorControl)reportTypeCollector).GetParameters(paramList);
            ((ICollectorControl)nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)nodeTierCollector).GetParameters(paramList);
            return paramList;
        }

        /// <summary>
        /// Children are validated one by one, and the first failure returns false with
        /// controlToFocus set by the failing child. Any child after it is never asked.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
            if (!((ICollectorControl)branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)reportTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // Reached only when all five children accept their values, so there is no control to
            // focus.
            controlToFocus = null;
            return true;
        }
        #endregion

        /// <summary>
        /// Refreshes the node group collector from the branch collector's current state, including
        /// whether any branch exists at all.
        /// </summary>
        private void OnBranchChanged()
        {
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
