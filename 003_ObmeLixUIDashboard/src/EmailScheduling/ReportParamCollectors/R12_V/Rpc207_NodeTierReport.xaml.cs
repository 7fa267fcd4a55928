/*
 * Collects the scheduling parameters for report 207 by handing each step to five child collector
 * controls: branch, node group, node name pattern, node tier and drill-in list. Loading, saving
 * and checking each walk those children in the same fixed order, so all three see the parameters
 * in one sequence. The branch and node-group collectors are linked: when the branch changes, the
 * node-group choices are reloaded from the branch collector's current state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;
using System.Windows.Shell;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;

using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    /// <summary>
    /// Interaction logic for Rpc207_NodeTierReport.xaml
    /// </summary>
    public partial class Rpc207_NodeTierReport : UserControl, IReportParamCollector
    {
        public Rpc207_NodeTierReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        /// <summary>
        /// Fixed report identifier for this collector; the CPU report collector returns 302 in the
        /// same way.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 207; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.NodeTierReport_Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.NodeTierReport_Desc; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Every child reads its own values from the same shared list, so one saved parameter list
        /// restores the whole form.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).SetParameters(paramList);
        }

        /// <summary>
        /// Starts from an empty list and lets each child append its entries, so the result holds
        /// only what the five children add.
        /// </summary>
        IParamList IReportParamCollector.GetParameters()
        {
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Stops at the first child that fails and passes back that child's controlToFocus, so the
        /// order of these checks decides which problem is reported when several are invalid.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
            if (!((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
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


            // Reached only when all five checks pass; no control needs focus then.
            controlToFocus = null;
            return true;
        }

        #endregion

        #region Event Handlers
        private void OnBranchChanged()
        {
            // Passes along whether a branch exists together with the branch itself, so the group
            // list follows the branch now selected.
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }

        #endregion
    }
}
