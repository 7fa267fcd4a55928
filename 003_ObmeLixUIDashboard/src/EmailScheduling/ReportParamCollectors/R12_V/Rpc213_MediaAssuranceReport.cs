/*
 * A user control that collects the parameters for report 213, the media assurance report, in the
 * email-scheduling UI. It is made of five child collectors: branch, last days, node group, node
 * name pattern and node tier. Each interface method passes the same parameter list to every child
 * in that fixed order. Verification stops at the first child that fails. A branch change reloads
 * the node groups for the selected branch.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    /// <summary>
    /// Interaction logic for Rpc213_MediaAssuranceReport.xaml
    /// </summary>
    public partial class Rpc213_MediaAssuranceReport : UserControl, IReportParamCollector
    {
        public Rpc213_MediaAssuranceReport()
        {
            InitializeComponent();
            // The label is changed after InitializeComponent because the child collector only
            // exists once the XAML has been loaded; this replaces whatever text the shared
            // last-days control shows by default.
            this.lastDaysCollector.label_LastDays.Content = Resource.WPFDashboard.MediaAssuranceReport_bkpInLast;

        }

        #region IReportParamCollector Members
        int IReportParamCollector.ReportId
        {
            get { return 213; }
        }

        string IReportParamCollector.ReportName
        {
            get { return Resource.WPFDashboard.MediaAssuranceReport_Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return Resource.WPFDashboard.MediaAssuranceReport_Desc; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Each child reads its own values out of the shared list. The list is not copied or
        /// filtered, so keys that no child reads are ignored.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A fresh list is built on every call, and each child appends its values in turn, so
            // the result holds the fields of all five children.
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(
            IParamList paramList,
            Window ownerForMessage,
            string titleForMessage,
            out Control controlToFocus)
        {
            // Each child sets controlToFocus and may report to the user through ownerForMessage
            // and titleForMessage. On the first false the method returns at once, so later
            // children are not checked and the caller gets the failing child's control to focus.
            if (!((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            if (!((ICollectorControl)this.lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            if (!((ICollectorControl)this.nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            if (!((ICollectorControl)this.nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            if (!((ICollectorControl)this.nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus)) return false;
            // Reached only when all five children pass, so there is nothing to focus.
            controlToFocus = null;
            return true;

        }
        #endregion

        private void OnBranchChanged()
        {
            // The group list depends on the branch. The branch collector's IsBranchExist flag and
            // its current Branch are passed on so the node group collector can load the groups
            // that match.
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
