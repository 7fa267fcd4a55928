/*
 * Collects and checks the scheduling parameters for report 310 from six child collectors in the
 * XAML: branch, last days (the lastday field), node group, node name pattern, node tier and list
 * drill-in data. A VM type combo box is handled directly here. SetParameters and GetParameters
 * pass one list through every child and then read or write the VMType entry themselves.
 * VerifyParameters checks only the six children, in the same order, and returns the first failure.
 * OnBranchChanged reloads node groups for the selected branch.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.SRM
{
    /// <summary>
    /// Interaction logic for Rpc310_VirtualMachineRecoveryPointReport.xaml
    /// </summary>
    public partial class Rpc310_VirtualMachineRecoveryPointReport : UserControl, IReportParamCollector
    {
        #region Construct/Destruct
        /// <summary>
        /// Construct
        /// </summary>
        public Rpc310_VirtualMachineRecoveryPointReport()
        {
            // Creates lastday, ComboBox_VMType and the other children that the members below use
            // directly.
            InitializeComponent();
        }
        #endregion

        #region IReportParamCollector Members

        /// <summary>
        /// Fixed id 310, visible only through the IReportParamCollector interface.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get
            {
                return 310;
            }
        }

        string IReportParamCollector.ReportName
        {
            get 
            {
                return WPFDashboard.ReportName_VirtualRecoveryPointReport;
            }
        }

        string IReportParamCollector.ReportDescription
        {
            get 
            {
                return WPFDashboard.ReportDesc_VirtualRecoveryPointReport;
            }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList)
        {
            ((Common.ICollectorControl)this.branchCollector).SetParameters(paramList);

            ((Common.ICollectorControl)this.lastday).SetParameters(paramList);

            ((Common.ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.listDrillInDataCollector).SetParameters(paramList);

            // Selects the VM type by value, passing ReportParameterDefaultValues.VMType as the
            // fallback; the value must match one of the combo box items' values for WPF to show a
            // selection.
            ComboBox_VMType.SelectedValue = paramList.GetValue(ReportParameters.VMType, ReportParameterDefaultValues.VMType);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            IParamList paramList = ObmeLix.UI.Dashboard.Common.ParamString.ParamStringFactory.CreateParamList();

            ((Common.ICollectorControl)this.branchCollector).GetParameters(paramList);

            ((Common.ICollectorControl)this.lastday).GetParameters(paramList);

            ((Common.ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.listDrillInDataCollector).GetParameters(paramList);

            // Written after the children, as a string; ToString is called on SelectedValue, so a
            // selection must exist when GetParameters runs.
            paramList.Add(ReportParameters.VMType, ComboBox_VMType.SelectedValue.ToString());

            return paramList;
        }

        /// <summary>
        /// Verifies the six children in order and stops at the first failure, handing back its
        /// controlToFocus; the VMType value has no check here.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!((Common.ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((Common.ICollectorControl)this.lastday).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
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
            
            // Reached only when every child passed, so no control needs focus.
            controlToFocus = null;
            return true;
        }
        #endregion

        //update node group control
        private void OnBranchChanged()
        {
            // Reloads node groups from the branch collector's current IsBranchExist and Branch
            // values.
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
