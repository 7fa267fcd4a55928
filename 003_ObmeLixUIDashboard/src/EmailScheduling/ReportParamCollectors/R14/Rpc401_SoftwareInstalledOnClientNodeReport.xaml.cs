/*
 * Parameter collector for report 401, built from six child collector controls. SetParameters,
 * GetParameters and VerifyParameters call the children in one fixed order, all using the same
 * parameter list. Each child reads and writes its own keys. OnBranchChanged passes the current
 * branch and whether it was found to the node group collector, which reloads its groups.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    /// <summary>
    /// Interaction logic for Rpc401_SoftwareInstalledOnClientNodeReport.xaml
    /// </summary>
    public partial class Rpc401_SoftwareInstalledOnClientNodeReport : UserControl, IReportParamCollector
    {
        public Rpc401_SoftwareInstalledOnClientNodeReport()
        {
            this.InitializeComponent();
        }

        #region IReportParamCollector Members

        /// <summary>
        /// Fixed report number that identifies this collector.
        /// </summary>
        int IReportParamCollector.ReportId { get { return 401; } }

        string IReportParamCollector.ReportName { get { return WPFDashboard.InstalledSoftwareReport_Title; } }

        string IReportParamCollector.ReportDescription { get { return WPFDashboard.InstalledSoftwareReport_Desc; } }

        UIElement IReportParamCollector.View { get { return this; } }

        /// <summary>
        /// Each child reads only its own keys from the same list, so the order does not affect
        /// which values are read.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.notBackupDaysCollector).SetParameters(paramList);
            ((ICollectorControl)this.reportTypeCollector).SetParameters(paramList);

            ((ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A single new list is filled in turn by every child's GetParameters.
            IParamList paramList = ParamStringFactory.CreateParamList();

            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.notBackupDaysCollector).GetParameters(paramList);
            ((ICollectorControl)this.reportTypeCollector).GetParameters(paramList);

            ((ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Each child call overwrites controlToFocus. The first child to fail returns at once, so
        /// its message is the one shown and its control is the one focused.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            { return false; }
            if (!((ICollectorControl)this.notBackupDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            { return false; }
            if (!((ICollectorControl)this.reportTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            { return false; }

            if (!((ICollectorControl)this.nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            { return false; }
            if (!((ICollectorControl)this.nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            { return false; }
            if (!((ICollectorControl)this.nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            { return false; }

            // Cleared explicitly after every child has passed.
            controlToFocus = null;
            return true;
        }

        #endregion

        /// <summary>
        /// Hands the node group collector both the selected branch and whether that branch exists,
        /// so it can reload its groups to match.
        /// </summary>
        private void OnBranchChanged()
        {
            BranchParameter item = this.branchCollector.Branch;
            bool isExist = this.branchCollector.IsBranchExist;

            this.nodeGroupCollector.LoadGroups(isExist, item);
        }
    }
}
