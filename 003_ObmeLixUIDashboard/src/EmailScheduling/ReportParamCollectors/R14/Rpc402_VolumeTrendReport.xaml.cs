/*
 * Collects, restores and checks the parameters for report 402, the volume trend report, by
 * delegating to six child collector controls: branch, node group, node name pattern, node tier,
 * last days and forecast. SetParameters pushes a parameter list into each collector, and
 * GetParameters has each collector add its entries to a new list. VerifyParameters checks the
 * collectors in that same order and stops at the first failure. When the branch changes, the node
 * group list is reloaded from the branch collector.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    /// <summary>
    /// Interaction logic for Rpc402_VolumeTrendReport.xaml
    /// </summary>
    public partial class Rpc402_VolumeTrendReport : UserControl, IReportParamCollector
    {
        public Rpc402_VolumeTrendReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector
        public int ReportId
        {
            // Fixed identifier of this report in the collector set.
            get { return 402; }
        }

        public string ReportName
        {
            get { return WPFDashboard.VolumeTrend_Title; }
        }

        public string ReportDescription
        {
            get { return WPFDashboard.VolumeTrend_Description; }
        }

        public UIElement View
        {
            get { return this; }
        }

        /// <summary>
        /// Each collector reads its own entries from the shared list.
        /// </summary>
        public void SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).SetParameters(paramList);
            ((ICollectorControl)this.forecastCollector).SetParameters(paramList);
        }

        public IParamList GetParameters()
        {
            // A fresh list is created on each call, and every collector appends its values to it
            // in turn.
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).GetParameters(paramList);
            ((ICollectorControl)this.forecastCollector).GetParameters(paramList);

            return paramList;
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            // The first collector that fails decides the result and sets controlToFocus, and the
            // collectors after it are not checked.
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

            if (!((ICollectorControl)this.lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (!((ICollectorControl)this.forecastCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // Reached only when all six collectors pass; nothing needs focus.
            controlToFocus = null;
            return true;
        }
        #endregion
        
        private void OnBranchChanged()
        {
            // The node group choices depend on the branch collector's current branch and on
            // whether that branch exists.
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
