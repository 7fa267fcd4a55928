/*
 * Collects and checks the parameters for the volume report through six child collectors: branch,
 * report type, node group, node name pattern, node tier and list drill-in data. The report type
 * child raises table and chart view events, which hide or show the drill-in child. Loading,
 * reading and verifying visit the children in the same order over one shared parameter list, and
 * verification stops at the first child that fails. A branch change handler reloads the node
 * groups from the branch child's current state.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.SRM
{
    /// <summary>
    /// Interaction logic for Rpc304_VolumeReport.xaml
    /// </summary>
    public partial class Rpc304_VolumeReport : UserControl, IReportParamCollector
    {
        public Rpc304_VolumeReport()
        {
            InitializeComponent();
            // The handlers are attached right after InitializeComponent, because the child
            // controls it creates do not exist before then.
            this.reportTypeCollector.TableViewSelectedEvent += new Common.ReportTypeCollector.TableViewSelected(this.reportTypeCollector_TableViewSelectedEvent);
            this.reportTypeCollector.ChartViewSelectedEvent += new Common.ReportTypeCollector.ChartViewSelected(this.reportTypeCollector_ChartViewSelectedEvent);
        }

        private void reportTypeCollector_ChartViewSelectedEvent()
        {
            // Chart view makes the drill-in options visible again.
            this.listDrillInDataCollector.Visibility = Visibility.Visible;
        }

        private void reportTypeCollector_TableViewSelectedEvent()
        {
            // Hidden, unlike Collapsed, keeps the control's layout space, so the form does not
            // shift when the view changes. While hidden, the drill-in child still adds its
            // parameters and is still verified.
            this.listDrillInDataCollector.Visibility = Visibility.Hidden;
        }

        #region IReportParamCollector Members

        int IReportParamCollector.ReportId
        {
            get { return 304; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.ReportName_VolumeReport; }
        }


        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.ReportDesc_VolumeReport; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }


        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            // Feeds the same saved list to every child in form order; this class adds no keys of
            // its own.
            this.branchCollector.SetParameters(paramList);
            this.reportTypeCollector.SetParameters(paramList);
            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);
            this.listDrillInDataCollector.SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A fresh list is built on each call, so the result holds only what the six children
            // append below.
            IParamList paramList = ParamStringFactory.CreateParamList();

            this.branchCollector.GetParameters(paramList);
            this.reportTypeCollector.GetParameters(paramList);
            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);
            this.listDrillInDataCollector.GetParameters(paramList);

            return paramList;
        }

        bool IReportParamCollector.VerifyParameters
        (
            IParamList paramList, 
            Window ownerForMessage, 
            string titleForMessage, 
            out Control controlToFocus
        )
        {            
            // The first failing child ends the check with false and its own controlToFocus, and
            // later children are skipped.
            if (false == this.branchCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            if (false == this.reportTypeCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            if (false == this.nodeGroupCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            if (false == this.nodeNamePatternCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            if (false == this.nodeTierCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            if (false == this.listDrillInDataCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            // All six children passed, so the focus target is reset and no value left by a child
            // leaks out on success.
            controlToFocus = null;

            return true;
        }
        #endregion

        /// <summary>
        /// Reloads the node group choices for the branch now selected. It passes the branch child's
        /// existence flag along with the branch, so the group list follows the branch choice.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
        
    }
}
