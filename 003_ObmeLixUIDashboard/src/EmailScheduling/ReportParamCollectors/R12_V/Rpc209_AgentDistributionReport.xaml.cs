/*
 * Collects the parameters for report 209 by combining five child collector controls for branch,
 * node group, node name pattern, node tier and drill-in data. SetParameters and GetParameters
 * forward the same parameter list to each child in that order, and GetParameters first adds a
 * fixed all-agents value for AgentName that the user cannot change. VerifyParameters stops at the
 * first child that fails, and OnBranchChanged keeps the node group choices in step with the
 * selected branch.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    public partial class Rpc209_AgentDistributionReport : UserControl, IReportParamCollector
    {
        public Rpc209_AgentDistributionReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fixed identifier returned for this report through the interface.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get { return 209; }
        }

        string IReportParamCollector.ReportName
        {
            get { return Resource.WPFDashboard.AgentDistribution_Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return Resource.WPFDashboard.AgentDistribution_Description; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            (branchCollector as ICollectorControl).SetParameters(paramList);
            (nodeGroupCollector as ICollectorControl).SetParameters(paramList);
            (nodeNamePatternCollector as ICollectorControl).SetParameters(paramList);
            (nodeTierCollector as ICollectorControl).SetParameters(paramList);
            (listDrillInDataCollector as ICollectorControl).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // Each call builds a fresh list, so values from earlier calls are not carried over.
            IParamList paramList = ParamStringFactory.CreateParamList();
            
            // AgentName is always set to all agents before the children add their own values.
            paramList.Add(ReportParameters.AgentName, ReportParameterValues.AllAgent);

            (branchCollector as ICollectorControl).GetParameters(paramList);
            (nodeGroupCollector as ICollectorControl).GetParameters(paramList);
            (nodeNamePatternCollector as ICollectorControl).GetParameters(paramList);
            (nodeTierCollector as ICollectorControl).GetParameters(paramList);
            (listDrillInDataCollector as ICollectorControl).GetParameters(paramList);
            
            return paramList;
        }

        /// <summary>
        /// Children are checked in order; the first failure returns false at once, leaving
        /// controlToFocus as that child set it, and later children are not checked.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            if ((branchCollector as ICollectorControl).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
                return false;

            if ((nodeGroupCollector as ICollectorControl).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
                return false;

            if ((nodeNamePatternCollector as ICollectorControl).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
                return false;

            if ((nodeTierCollector as ICollectorControl).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
                return false;

            if ((listDrillInDataCollector as ICollectorControl).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus) == false)
                return false;

            // Reached only when all five children pass, so no control needs focus.
            controlToFocus = null;
            return true;
        }

        /// <summary>
        /// Reloads the node group list from the branch collector, passing whether the branch exists
        /// along with the branch itself, so the available groups follow the branch selection.
        /// </summary>
        private void OnBranchChanged()
        {
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
