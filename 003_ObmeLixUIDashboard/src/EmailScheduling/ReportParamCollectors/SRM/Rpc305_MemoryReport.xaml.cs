/*
 * Builds the memory report's parameter editor from six child collectors and exposes it through
 * IReportParamCollector. SetParameters and GetParameters pass the same parameter list to the
 * children in a fixed order: branch, report type, node group, node name pattern, node tier, then
 * drill-in. Each child reads or adds its own keys. VerifyParameters runs the children in that
 * order and stops at the first failure. Events from the report type collector control whether the
 * drill-in collector is shown.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Validation;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.SRM
{
    /// <summary>
    /// The interaction logic for Rpc305_MemoryReport.xaml
    /// </summary>
    public partial class Rpc305_MemoryReport : UserControl, IReportParamCollector
    {
        public Rpc305_MemoryReport()
        {
            InitializeComponent();

            // The handlers are attached after InitializeComponent, because the child controls are
            // assigned by that call and do not exist before it.
            reportTypeCollector.TableViewSelectedEvent += new Common.ReportTypeCollector.TableViewSelected(reportTypeCollector_TableViewSelectedEvent);
            reportTypeCollector.ChartViewSelectedEvent += new Common.ReportTypeCollector.ChartViewSelected(reportTypeCollector_ChartViewSelectedEvent);
        }

        private void reportTypeCollector_ChartViewSelectedEvent()
        {
            listDrillInDataCollector.Visibility = System.Windows.Visibility.Visible;
        }

        private void reportTypeCollector_TableViewSelectedEvent()
        {
            // Collapsing only hides the control. GetParameters and VerifyParameters still call the
            // drill-in collector, so its value is saved even while the table view is selected.
            listDrillInDataCollector.Visibility = System.Windows.Visibility.Collapsed;
        }

        #region IReportParamCollector 成员

        /// <summary>
        /// The members are implemented explicitly, so they can be reached only through an
        /// IReportParamCollector reference.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 305; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.ReportName_MemoryReport; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.ReportDesc_MemoryReport; }
        }

        UIElement IReportParamCollector.View
        {
            // Returns the control itself, so the editor and its view are the same object.
            get { return this; }
        }

        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((Common.ICollectorControl)branchCollector).SetParameters(paramList);
            ((Common.ICollectorControl)reportTypeCollector).SetParameters(paramList);
            ((Common.ICollectorControl)nodeGroupCollector).SetParameters(paramList);
            ((Common.ICollectorControl)nodeNamePatternCollector).SetParameters(paramList);
            ((Common.ICollectorControl)nodeTierCollector).SetParameters(paramList);
            ((Common.ICollectorControl)listDrillInDataCollector).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A new list is created on every call and filled by each child in turn.
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((Common.ICollectorControl)branchCollector).GetParameters(paramList);
            ((Common.ICollectorControl)reportTypeCollector).GetParameters(paramList);
            ((Common.ICollectorControl)nodeGroupCollector).GetParameters(paramList);
            ((Common.ICollectorControl)nodeNamePatternCollector).GetParameters(paramList);
            ((Common.ICollectorControl)nodeTierCollector).GetParameters(paramList);
            ((Common.ICollectorControl)listDrillInDataCollector).GetParameters(paramList);
            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            // Each child assigns controlToFocus. When one fails, its value is passed straight back
            // so the caller knows which control to focus, and the later children are neither
            // checked nor able to show a message.
            if (false == ((Common.ICollectorControl)branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (false == ((Common.ICollectorControl)reportTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (false == ((Common.ICollectorControl)nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (false == ((Common.ICollectorControl)nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (false == ((Common.ICollectorControl)nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (false == ((Common.ICollectorControl)listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // A successful check always reports no control to focus, whatever the last child
            // assigned.
            controlToFocus = null;
            return true;
        }

        #endregion

        private void OnBranchChanged()
        {
            // Reloads the node groups for the current branch selection, passing whether a branch
            // exists along with the Branch value, so the group list follows the branch choice.
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
