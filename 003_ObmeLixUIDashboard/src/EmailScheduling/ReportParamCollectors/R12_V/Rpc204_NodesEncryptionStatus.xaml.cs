/*
 * Collects and checks the scheduling parameters for report 204 by handing work to six child
 * collector controls declared in the XAML: branch, last days, node group, node name pattern, node
 * tier and list drill-in data. SetParameters pushes one parameter list into every child.
 * GetParameters builds a new list and lets every child append its values. VerifyParameters asks
 * the children in the same order and stops at the first one that rejects its input.
 * OnBranchChanged links the branch and node group collectors by reloading the groups from the
 * branch currently chosen.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    /// <summary>
    /// Interaction logic for Rpc204_NodesEncryptionStatus.xaml
    /// </summary>
    public partial class Rpc204_NodesEncryptionStatus : UserControl, IReportParamCollector
    {
        #region Construct/Destruct
        /// <summary>
        /// Construct
        /// </summary>
        public Rpc204_NodesEncryptionStatus()
        {
            // Must run before anything else, because it creates the child collector fields that
            // every interface member below casts and calls.
            InitializeComponent();
        }
        #endregion

        #region IReportParamCollector Members
        /// <summary>
        /// Explicit interface members, so ReportId and the rest are reachable only through an
        /// IReportParamCollector reference, not through the control's own type.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get
            {
                return 204;
            }
        }

        string IReportParamCollector.ReportName
        {
            get
            {
                return WPFDashboard.NodesEncryptionStatusReport_Title;
            }
        }

        string IReportParamCollector.ReportDescription
        {
            get
            {
                return WPFDashboard.NodesEncryptionStatusReport_Description;
            }
        }

        /// <summary>
        /// The control itself is the editing surface, so no separate view object is built.
        /// </summary>
        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Every child receives the same list and takes from it the values it edits; no child is
        /// skipped.
        /// </summary>
        void IReportParamCollector.SetParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList)
        {
            ((Common.ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.lastDaysCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.listDrillInDataCollector).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A fresh list on each call, so values from an earlier call never carry over; the
            // children then fill it in the order listed below.
            IParamList paramList = ObmeLix.UI.Dashboard.Common.ParamString.ParamStringFactory.CreateParamList();

            ((Common.ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.lastDaysCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.listDrillInDataCollector).GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure wins: that child's controlToFocus and
        /// false are passed straight back, and later collectors are not checked.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!((Common.ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((Common.ICollectorControl)this.lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((Common.ICollectorControl)this.nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((Common.ICollectorControl)this.nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((Common.ICollectorControl)this.nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((Common.ICollectorControl)this.listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // Cleared on success so the caller gets no focus target, whatever the last child left
            // in the out parameter.
            controlToFocus = null;
            return true;
        }

        //update node group control
        private void OnBranchChanged()
        {
            // Refreshes the node group list from the branch collector's current IsBranchExist and
            // Branch values, so the groups follow the selected branch.
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
        #endregion
    }
}
