/*
 * Gathers the parameters of report 102 by combining six child collector controls (branch, last
 * days, top count, node group, node name pattern and node tier) with its own fastest or slowest
 * radio pair. SetParameters and GetParameters forward to the children in a fixed order and then
 * handle the radio pair. VerifyParameters checks only the children, in the same order, and stops
 * at the first one that rejects its value. When OnBranchChanged runs, the node group child is
 * reloaded from the branch child's current state.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_0
{
    #region Using directives.
    #region System directives.
    using System.Windows;
    using System.Windows.Controls;

    using ObmeLix.UI.Dashboard.Common.ParamString;
    using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
    using ObmeLix.UI.Dashboard.Util;
    #endregion System directives.
    #endregion Using directives.

    /// <summary>
    ///  Interaction logic for Rpc102_TopNodesWithFastestOrSlowestBackupThroughput.xaml
    /// </summary>
    public partial class Rpc102_TopNodesWithFastestOrSlowestBackupThroughput : UserControl, IReportParamCollector
    {
        public Rpc102_TopNodesWithFastestOrSlowestBackupThroughput()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        /// <summary>
        /// Fixed identifier of the report that this collector serves.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 102; }
        }

        string IReportParamCollector.ReportName
        {
            get { return Resource.WPFDashboard.TopFastestOrSlowestNdRepTitle; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return Resource.WPFDashboard.TopFastestOrSlowestNdRepDesc; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// The same list is passed to every child, and each child reads its own keys from it.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).SetParameters(paramList);
            ((ICollectorControl)this.topCountCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).SetParameters(paramList);

            // Both buttons are cleared first. A stored value that matches neither option, compared
            // without regard to case, then leaves no choice selected instead of keeping an earlier
            // one.
            this.radioButton_Fastest.IsChecked = false;
            this.radioButton_Slowest.IsChecked = false;

            string fastestOrSlowest = paramList.GetValue(ReportParameters.FastestOrSlowest, ReportParameterDefaultValues.FastestOrSlowest);

            if (fastestOrSlowest.ToUpper() == ReportParameterValues.Fastest.ToUpper())
            {
                this.radioButton_Fastest.IsChecked = true;
            }
            else if (fastestOrSlowest.ToUpper() == ReportParameterValues.Slowest.ToUpper())
            {
                this.radioButton_Slowest.IsChecked = true;
            }
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A new list is created on each call, and every child adds its keys to it before the
            // radio value is added.
            IParamList paramList = ParamStringFactory.CreateParamList();

            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).GetParameters(paramList);
            ((ICollectorControl)this.topCountCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).GetParameters(paramList);

            // Left empty when neither button is checked.
            string fastestOrSlowest = string.Empty;

            if (this.radioButton_Fastest.IsChecked == true)
            {
                fastestOrSlowest = ReportParameterValues.Fastest;
            }
            else if (this.radioButton_Slowest.IsChecked == true)
            {
                fastestOrSlowest = ReportParameterValues.Slowest;
            }

            paramList.Add(ReportParameters.FastestOrSlowest, fastestOrSlowest);

            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            // The child fills controlToFocus. On failure that value is returned unchanged so the
            // caller can focus the control that failed, and the later children are not checked.
            if (((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
            {
                return false;
            }

            if (((ICollectorControl)this.lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
            {
                return false;
            }

            if (((ICollectorControl)this.topCountCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
            {
                return false;
            }

            if (((ICollectorControl)this.nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
            {
                return false;
            }

            if (((ICollectorControl)this.nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
            {
                return false;
            }

            if (((ICollectorControl)this.nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
            {
                return false;
            }

            // Reached only when all six children accept; the radio pair has no check of its own.
            controlToFocus = null;
            return true;
        }

        #endregion

        #region Implementation.

        /// <summary>
        /// Passes the branch collector's existence flag and branch to the node group collector so
        /// its group list matches the chosen branch.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }

        #endregion
    }
}
