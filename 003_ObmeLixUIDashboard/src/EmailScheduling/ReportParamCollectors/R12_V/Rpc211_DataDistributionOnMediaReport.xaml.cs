/*
 * Collects the parameters for report 211 by combining six child collector controls: branch, last
 * days, node group, node name pattern, node tier and drill-in listing. Setting, reading and
 * verifying parameters is each passed to the children in that fixed order through
 * ICollectorControl. A change of branch reloads the node group choices for that branch.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    /// <summary>
    /// Interaction logic for Rpc211_DataDistributionOnMediaReport.xaml
    /// </summary>
    public partial class Rpc211_DataDistributionOnMediaReport : UserControl, IReportParamCollector
    {
        public Rpc211_DataDistributionOnMediaReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        int IReportParamCollector.ReportId
        {
            // Numeric report id, presumably used to match saved parameter strings to this
            // collector.
            get { return 211; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.DedupeStagingReport_Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.DedupeStagingReport_Description; }
        }

        System.Windows.UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Each child reads only the keys it owns from the same list.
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
            // A new list each time; every child appends its own keys, so the result holds all six
            // children's values.
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((ICollectorControl)branchCollector).GetParameters(paramList);
            ((ICollectorControl)lastDaysCollector).GetParameters(paramList);
            ((ICollectorControl)nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)nodeTierCollector).GetParameters(paramList);
            ((ICollectorControl)listDrillInDataCollector).GetParameters(paramList);
            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
            // Stops at the first child that fails and returns with the controlToFocus that child
            // set, so later children are not checked and the user is sent to the first invalid
            // field.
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

        private void OnBranchChanged()
        {
            // Reloads the node groups for the branch now chosen in branchCollector, so the group
            // choices always match the selected branch.
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
