/*
 * Collects the parameters for report 203, the nodes DR status report, by delegating to six child
 * collector controls: branch, last days, node group, node name pattern, node tier and drill-in
 * data. SetParameters pushes one list into each child and GetParameters gathers their values into
 * a fresh list. VerifyParameters checks the children in the same order and stops at the first
 * failure. A branch change reloads the node groups for the chosen branch.
 */
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Common.ParamString;
using System.Windows;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    /// <summary>
    /// Interaction logic for Rpc203_NodesDRStatus.xaml
    /// </summary>
    public partial class Rpc203_NodesDRStatus : UserControl, IReportParamCollector
    {
        public Rpc203_NodesDRStatus()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        int IReportParamCollector.ReportId
        {
            get
            {
                return 203;
            }
        }

        string IReportParamCollector.ReportName
        {
            get
            {
                return WPFDashboard.NodesDRStatusReport_Title;
            }
        }

        string IReportParamCollector.ReportDescription
        {
            get
            {
                return WPFDashboard.NodesDRStatusReport_Description;
            }
        }

        /// <summary>
        /// The control itself is the view that the host embeds.
        /// </summary>
        UIElement IReportParamCollector.View
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// All six children receive the same list instance, in the fixed order branch, last days,
        /// group, pattern, tier, drill-in.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // Each call starts a new list, so no earlier result is reused; each child is handed
            // the list in turn to fill.
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Stops at the first child that rejects the list and leaves that child's controlToFocus in
        /// the out parameter, so the caller can focus the input at fault; later children are not
        /// checked.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(IParamList paramList, System.Windows.Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
            if (!((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // Every check passed, so there is no control to focus; the out parameter must still be
            // assigned before returning.
            controlToFocus = null;
            return true;
        }

        #endregion

        private void OnBranchChanged()
        {
            // Passes the branch-exists flag along with the branch, so the group list follows the
            // current branch selection.
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
       
    }
}
