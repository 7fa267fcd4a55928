/*
 * Gathers the parameters of report 104 by delegating to seven child collector controls declared in
 * the XAML. Each interface call walks the children in the same fixed order. SetParameters pushes
 * one shared list into every child. GetParameters has every child write into one new list.
 * VerifyParameters stops at the first child that rejects the list. A branch-change handler keeps
 * the node-group choices in step with the selected branch.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_0
{
    using System.Windows;
    using System.Windows.Controls;
    using ObmeLix.UI.Dashboard.Common.ParamString;
    using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
    using ObmeLix.UI.Dashboard.Resource;

    /// <summary>
    /// Collector for report 104, backup data location
    /// </summary>
    public partial class Rpc104_BackupDataLocation : UserControl, IReportParamCollector
    {
        /// <summary>
        /// Constructor, set UI
        /// </summary>
        public Rpc104_BackupDataLocation()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fixed identifier 104, returned as the report this collector fills in; it does not depend
        /// on any state of the control.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 104; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.RTORPOTitle; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.RTORPODescription; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Hands the same list object to every child in turn without copying or clearing it, so
        /// whatever an earlier child does with it is seen by the children after it.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).SetParameters(paramList);
            ((ICollectorControl)this.backupMethodCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).SetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).SetParameters(paramList);
        }

        /// <summary>
        /// Starts from a new list made by the factory and lets each child write its own entries
        /// into it, so the returned list holds what the seven children wrote, in this call order.
        /// </summary>
        IParamList IReportParamCollector.GetParameters()
        {
            IParamList paramList = ParamStringFactory.CreateParamList();

            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).GetParameters(paramList);
            ((ICollectorControl)this.backupMethodCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)this.nodeTierCollector).GetParameters(paramList);
            ((ICollectorControl)this.listDrillInDataCollector).GetParameters(paramList);

            return paramList;
        }

        /// <summary>
        /// Checks children in the same order as they are filled. The first failing child makes this
        /// return false at once, leaving the control that child chose in controlToFocus. Later
        /// children are not checked: if the last-days child fails, the backup-method child and the
        /// rest are never asked.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(
            IParamList paramList,
            Window ownerForMessage,
            string titleForMessage,
            out Control controlToFocus)
        {
            if (!((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)this.backupMethodCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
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
            if (!((ICollectorControl)this.listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // Every child passed, so there is no control to focus, but the out parameter must
            // still be assigned before returning.
            controlToFocus = null;
            return true;
        }

        #region Event

        /// <summary>
        /// Reloads the node-group list from the branch collector's current branch and its existence
        /// flag, so the group choices follow whichever branch is selected.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
        #endregion
    }
}
