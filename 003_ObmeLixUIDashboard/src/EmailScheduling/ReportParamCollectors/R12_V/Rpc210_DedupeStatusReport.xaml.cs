/*
 * Collects the scheduled-email parameters for report 210 by handing the work to six child
 * collector controls: branch, last-days range, node group, node name pattern, node tier and
 * drill-in data list. Each interface call goes through the children in that same fixed order. On
 * load the saved list is passed to them, on save the values are gathered back from them, and
 * before use they are checked one at a time. Changing the branch reloads the node group choices so
 * the groups match the selected branch.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    public partial class Rpc210_DedupeStatusReport : UserControl, IReportParamCollector
    {
        public Rpc210_DedupeStatusReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        /// <summary>
        /// These are explicit interface implementations, so the members can only be reached through
        /// an IReportParamCollector reference, not on the control itself.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get
            {
                return 210;
            }
        }
        string IReportParamCollector.ReportName
        {
            get
            {
                return WPFDashboard.DedupeStatusReport_Title;
            }
        }
        string IReportParamCollector.ReportDescription
        {
            get
            {
                return WPFDashboard.DedupeStatusReport_Description;
            }
        }
        /// <summary>
        /// The control is its own view, so hosts place this instance directly into their layout.
        /// </summary>
        UIElement IReportParamCollector.View
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Passes the same list to every child in turn.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)branchCollector).SetParameters(paramList);
            ((ICollectorControl)lastDaysCollector).SetParameters(paramList);
            ((ICollectorControl)nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)nodeTierCollector).SetParameters(paramList);
            ((ICollectorControl)listDrillInDataCollector).SetParameters(paramList);
        }
        IParamList IReportParamCollector.GetParameters()
        {
            // A new list is built on each call and every child writes into it, so the result
            // reflects the controls' current state.
            IParamList paramList = ParamStringFactory.CreateParamList();

            ((ICollectorControl)branchCollector).GetParameters(paramList);
            ((ICollectorControl)lastDaysCollector).GetParameters(paramList);
            ((ICollectorControl)nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)nodeTierCollector).GetParameters(paramList);
            ((ICollectorControl)listDrillInDataCollector).GetParameters(paramList);

            return paramList;
        }
        /// <summary>
        /// Stops at the first child that fails and keeps that child's controlToFocus; the children
        /// after it are not checked. For example, if both the branch and the tier are bad, only the
        /// branch is reported.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if (!((ICollectorControl)branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)nodeGroupCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)nodeNamePatternCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)nodeTierCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // Every child passed, so no control needs focus.
            controlToFocus = null;
            return true;
        }
        #endregion

        /// <summary>
        /// Passes whether a branch exists, and which branch is chosen, so the node group list
        /// follows the branch collector.
        /// </summary>
        private void OnBranchChanged()
        {
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
