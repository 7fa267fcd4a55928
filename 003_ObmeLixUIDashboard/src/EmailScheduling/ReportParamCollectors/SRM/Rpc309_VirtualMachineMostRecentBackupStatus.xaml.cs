/*
 * Collects the scheduling parameters for report 309 by composing child collector controls plus a
 * VM type combo box. SetParameters, GetParameters and VerifyParameters each walk the same seven
 * children in the same order, branch first and drill-in list last, and the VM type is handled by
 * this class after the children. The report type choice drives the drill-in collector's
 * visibility, and a branch change reloads the node groups.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.SRM
{
    public partial class Rpc309_VirtualMachineMostRecentBackupStatus : UserControl, IReportParamCollector
    {
        public Rpc309_VirtualMachineMostRecentBackupStatus()
        {
            InitializeComponent();
            // Chart view shows the drill-in collector and table view hides it; Hidden keeps its
            // layout space, so the form does not shift when toggled.
            reportTypeCollector.TableViewSelectedEvent += new Common.ReportTypeCollector.TableViewSelected(reportTypeCollector_TableViewSelectedEvent);
            reportTypeCollector.ChartViewSelectedEvent += new Common.ReportTypeCollector.ChartViewSelected(reportTypeCollector_ChartViewSelectedEvent);
        }

        void reportTypeCollector_ChartViewSelectedEvent()
        {
            listDrillInDataCollector.Visibility = Visibility.Visible;
        }

        void reportTypeCollector_TableViewSelectedEvent()
        {
            listDrillInDataCollector.Visibility = Visibility.Hidden;
        }

        int IReportParamCollector.ReportId
        {
            get { return 309; }
        }

        string IReportParamCollector.ReportName
        {
            get { return Resource.WPFDashboard.ReportName_VirtualizationBackupStatusReport; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return Resource.WPFDashboard.ReportDesc_VirtualizationBackupStatusReport; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((Common.ICollectorControl)branchCollector).SetParameters(paramList);
            ((Common.ICollectorControl)lastday).SetParameters(paramList);
            ((Common.ICollectorControl)reportTypeCollector).SetParameters(paramList);
            ((Common.ICollectorControl)nodeGroupCollector).SetParameters(paramList);
            ((Common.ICollectorControl)nodeNamePatternCollector).SetParameters(paramList);
            ((Common.ICollectorControl)nodeTierCollector).SetParameters(paramList);
            ((Common.ICollectorControl)listDrillInDataCollector).SetParameters(paramList);

            // Applied after the children; when the list holds no VM type, the default value is
            // selected instead.
            ComboBox_VMType.SelectedValue = paramList.GetValue(ReportParameters.VMType, ReportParameterDefaultValues.VMType);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // Each call starts from a new list, so it holds only what the children and the VM type
            // combo add during this call.
            IParamList paramList = ParamStringFactory.CreateParamList();

            ((Common.ICollectorControl)branchCollector).GetParameters(paramList);
            ((Common.ICollectorControl)lastday).GetParameters(paramList);
            ((Common.ICollectorControl)reportTypeCollector).GetParameters(paramList);
            ((Common.ICollectorControl)nodeGroupCollector).GetParameters(paramList);
            ((Common.ICollectorControl)nodeNamePatternCollector).GetParameters(paramList);
            ((Common.ICollectorControl)nodeTierCollector).GetParameters(paramList);
            ((Common.ICollectorControl)listDrillInDataCollector).GetParameters(paramList);

            // ComboBox_VMType needs a selection here, since its SelectedValue is converted with
            // ToString.
            paramList.Add(ReportParameters.VMType, ComboBox_VMType.SelectedValue.ToString());

            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            // Stops at the first child that fails, after that child has shown its message and set
            // controlToFocus, so later children are not checked; the VM type has no check of its
            // own.
            if (!((Common.ICollectorControl)branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
            if (!((Common.ICollectorControl)lastday).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
            if (!((Common.ICollectorControl)reportTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
            if (!((Common.ICollectorControl)nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
            if (!((Common.ICollectorControl)nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
            if (!((Common.ICollectorControl)nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }
            if (!((Common.ICollectorControl)listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) { return false; }

            controlToFocus = null;
            return true;
        }

        /// <summary>
        /// Reloads the node group list for the branch now chosen in branchCollector, passing
        /// whether that branch exists, so the offered groups match the selected branch.
        /// </summary>
        private void OnBranchChanged()
        {
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
