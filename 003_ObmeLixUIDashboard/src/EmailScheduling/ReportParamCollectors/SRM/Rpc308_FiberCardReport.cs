/*
 * A user control that collects the parameters for report 308, the fiber card report. It combines
 * six child collectors: branch, report type, node group, node name pattern, node tier and list
 * drill-in data. Set, get and verify each pass one shared parameter list to the children in that
 * fixed order. The report type collector raises events when the table or chart view is chosen, and
 * these show or hide the drill-in collector. A branch change reloads the node groups.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;


namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.SRM
{
    /// <summary>
    /// Interaction logic for Rpc308_FiberCardReport.xaml
    /// </summary>
    public partial class Rpc308_FiberCardReport : UserControl, IReportParamCollector
    {
        public Rpc308_FiberCardReport()
        {
            InitializeComponent();
            // The handlers are hooked up after InitializeComponent, because before that
            // reportTypeCollector does not exist. From then on, every change of view updates the
            // drill-in collector's visibility.
            this.reportTypeCollector.TableViewSelectedEvent += new ReportTypeCollector.TableViewSelected(reportTypeCollector_TableViewSelectedEvent);
            this.reportTypeCollector.ChartViewSelectedEvent += new ReportTypeCollector.ChartViewSelected(reportTypeCollector_ChartViewSelectedEvent);
        }

        void reportTypeCollector_ChartViewSelectedEvent()
        {
            // Drill-in options apply only to the chart view, so the collector is shown when the
            // chart view is selected.
            this.listDrillInDataCollector.Visibility = Visibility.Visible; 
        }

        void reportTypeCollector_TableViewSelectedEvent()
        {
            // Hidden rather than Collapsed, so the collector keeps its layout space and the rest
            // of the form does not move when the user switches views.
            this.listDrillInDataCollector.Visibility = Visibility.Hidden;  
        }

        #region IReportParamCollector Members
        int IReportParamCollector.ReportId
        {
            get { return 308; }
        }

        string IReportParamCollector.ReportName
        {
            get { return Resource.WPFDashboard.ReportName_FiberCardReport; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return Resource.WPFDashboard.ReportDesc_FiberCardReport; }
        }


        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// The drill-in collector is given parameters whatever its current visibility.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.reportTypeCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A new list on each call. All six children write into it, including the drill-in
            // collector while it is hidden, so its values go into the saved parameters even for a
            // table-view report.
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.reportTypeCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).GetParameters(paramList);
            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(
            IParamList paramList,
            Window ownerForMessage,
            string titleForMessage,
            out Control controlToFocus)
        {
            // Verification runs in the same order as collection and returns false at the first
            // failing child. That child's controlToFocus is passed back, and the children after it
            // are skipped. The drill-in collector is checked even when hidden.
            if (!((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            if (!((ICollectorControl)this.reportTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            if (!((ICollectorControl)this.nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            if (!((ICollectorControl)this.nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            if (!((ICollectorControl)this.nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            if (!((ICollectorControl)this.listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            // Only reached when all six checks pass, so no control needs focus.
            controlToFocus = null;
            return true;

        }
        #endregion

        private void OnBranchChanged()
        {
            // Refreshes the node group choices so they match the branch now selected.
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
