/*
 * Collects and checks the scheduling parameters for the NIC report, id 306, through six child
 * collectors from the XAML: branch, report type, node group, node name pattern, node tier and list
 * drill-in data. The constructor subscribes to the report type collector, so choosing the chart
 * view shows the drill-in collector and choosing the table view hides it. SetParameters,
 * GetParameters and VerifyParameters walk the children in one fixed order, and verification stops
 * at the first child that fails. OnBranchChanged keeps the node group collector in step with the
 * branch collector.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.SRM
{
    /// <summary>
    /// Interaction logic for Rpc306_NicReport.xaml
    /// </summary>
    public partial class Rpc306_NicReport : UserControl, IReportParamCollector
    {
        #region Construct/Destruct
        /// <summary>
        /// Construct
        /// </summary>
        public Rpc306_NicReport()
        {
            // Must come before the subscriptions below, since reportTypeCollector is only assigned
            // once the XAML has been loaded here.
            InitializeComponent();

            // Attached after InitializeComponent, so events raised while the XAML loads are not
            // seen; the drill-in collector keeps its XAML visibility until one of these two events
            // fires.
            this.reportTypeCollector.TableViewSelectedEvent += new Common.ReportTypeCollector.TableViewSelected(reportTypeCollector_TableViewSelectedEvent);
            this.reportTypeCollector.ChartViewSelectedEvent += new Common.ReportTypeCollector.ChartViewSelected(reportTypeCollector_ChartViewSelectedEvent);
        }

        #endregion

        /// <summary>
        /// Chart view makes the drill-in collector visible again.
        /// </summary>
        void reportTypeCollector_ChartViewSelectedEvent()
        {
            this.listDrillInDataCollector.Visibility = Visibility.Visible;
        }

        void reportTypeCollector_TableViewSelectedEvent()
        {
            // Hidden rather than Collapsed keeps the collector's layout space, so the form does
            // not shift between views; the collector still takes part in Set, Get and Verify while
            // hidden.
            this.listDrillInDataCollector.Visibility = Visibility.Hidden;
        }

        #region IReportParamCollector Members

        /// <summary>
        /// Fixed id 306; as an explicit interface member it is reachable only through
        /// IReportParamCollector.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get
            {
                return 306;
            }
        }

        string IReportParamCollector.ReportName
        {
            get 
            {
                return WPFDashboard.ReportName_NICReport;
            }
        }

        string IReportParamCollector.ReportDescription
        {
            get 
            {
                return WPFDashboard.ReportDesc_NICReport;
            }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Every child, hidden or not, reads from the same list.
        /// </summary>
        void IReportParamCollector.SetParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList)
        {
            ((Common.ICollectorControl)this.branchCollector).SetParameters(paramList);

            ((Common.ICollectorControl)this.reportTypeCollector).SetParameters(paramList);

            ((Common.ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
            ((Common.ICollectorControl)this.listDrillInDataCollector).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // Fresh list per call; the drill-in collector still appends its values even when the
            // table view has hidden it.
            IParamList paramList = ObmeLix.UI.Dashboard.Common.ParamString.ParamStringFactory.CreateParamList();

            ((Common.ICollectorControl)this.branchCollector).GetParameters(paramList);

            ((Common.ICollectorControl)this.reportTypeCollector).GetParameters(paramList);

            ((Common.ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            ((Common.ICollectorControl)this.listDrillInDataCollector).GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Same order as Get and Set. The first rejecting child ends the check and its
        /// controlToFocus is returned, so later children, including a hidden drill-in collector,
        /// are checked only once all earlier ones pass.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!((Common.ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            
            if (!((Common.ICollectorControl)this.reportTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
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
            
            // No child failed, so no control needs focus.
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
