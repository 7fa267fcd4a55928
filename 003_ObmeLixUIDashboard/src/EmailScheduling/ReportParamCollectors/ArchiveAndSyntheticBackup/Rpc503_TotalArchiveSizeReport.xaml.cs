/*
 * Collects the email-scheduling parameters for report 503 by delegating to five child collectors:
 * branch, last days, node group, node name pattern and node tier. Getting, setting and verifying
 * visit them in that order, and GetParameters also appends a backup type fixed to Archive. A
 * branch change reloads the node-group collector for the chosen branch.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using System.Windows.Controls.Primitives;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;


namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.ArchiveAndSyntheticBackup
{
    /// <summary>
    /// Interaction logic for Rpc503_TotalArchiveSizeReport.xaml
    /// </summary>
    public partial class Rpc503_TotalArchiveSizeReport : UserControl, IReportParamCollector
    {
        public Rpc503_TotalArchiveSizeReport()
        {
            this.InitializeComponent();
        }

        #region IReportParamCollector Members

        int IReportParamCollector.ReportId
        {
            // Fixed identifier that ties this collector to report 503.
            get { return 503; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.TotalArchiveSizeReport_Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.TotalArchiveSizeReport_Desc; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        /// <summary>
        /// Every child reads its own values from the same parameter list.
        /// </summary>
        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            this.branchCollector.SetParameters(paramList);
            this.lastDaysCollector.SetParameters(paramList);
            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // Starts from an empty list that each child collector appends its values to.
            IParamList paramList = ParamStringFactory.CreateParamList();

            this.branchCollector.GetParameters(paramList);
            this.lastDaysCollector.GetParameters(paramList);
            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);

            //Add archive backup type
            paramList.Add(ReportParameters.BackupType, BackupTypeUtility.BackupTypeToReportParameterValue(CommunicationFoundation.TransferObject.BackupType.Archive));

            return paramList;
        }

        /// <summary>
        /// Stops at the first child that fails, leaving that child's controlToFocus for the caller;
        /// only when all five pass is the focus target cleared and true returned.
        /// </summary>
        bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            bool result = false;

            result = this.branchCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus);
            if (result == false)
            {
                return false;
            }

            result = this.lastDaysCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus);
            if (result == false)
            {
                return false;
            }

            result = this.nodeGroupCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus);
            if (result == false)
            {
                return false;
            }

            result = this.nodeNamePatternCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus);
            if (result == false)
            {
                return false;
            }

            result = this.nodeTierCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus);
            if (result == false)
            {
                return false;
            }

            controlToFocus = null;
            return true;
        }

        #endregion

        /// <summary>
        /// Reloads the node groups for the current branch, passing along whether that branch
        /// exists.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
