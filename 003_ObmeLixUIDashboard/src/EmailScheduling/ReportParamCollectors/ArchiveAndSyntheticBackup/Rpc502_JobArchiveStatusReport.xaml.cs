/*
 * Collects and checks the parameters for the job archive status report through five child
 * collector controls: branch, last days, chart type, job name pattern and list drill-in data.
 * Loading, reading and verifying all visit the children in the same order. Each child works on the
 * one shared parameter list that is passed in or built here. Reading also adds a fixed backup type
 * after everything the children supply.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.ArchiveAndSyntheticBackup
{
    /// <summary>
    /// Rpc502_JobArchiveStatusReport.xaml 的交互逻辑
    /// </summary>
    public partial class Rpc502_JobArchiveStatusReport : UserControl, IReportParamCollector
    {
        public Rpc502_JobArchiveStatusReport()
        {
            // InitializeComponent creates the child collectors, so every interface member below
            // needs it to have run first.
            InitializeComponent();
        }

        #region IReportParamCollector Members

        int IReportParamCollector.ReportId
        {
            // The identifier is a constant, so every instance of this control reports the same id.
            get { return 502; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.JobArchiveStatusReport_Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.JobArchiveStatusReport_Desc; }
        }

        UIElement IReportParamCollector.View
        {
            // The control itself is the parameter form, so the host shows this UserControl
            // directly.
            get { return this; }
        }

        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            // Passes the one saved list to every child so each can fill its own controls; this
            // class reads no keys itself.
            this.branchCollector.SetParameters(paramList);
            this.lastDaysCollector.SetParameters(paramList);
            this.chartTypeCollector.SetParameters(paramList);
            this.jobNamePatternCollector.SetParameters(paramList);
            this.listDrillInDataCollector.SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // A new, empty list is built on every call, so no values carry over from an earlier
            // call. The children then append their entries in the order below.
            IParamList paramList = ParamStringFactory.CreateParamList();

            this.branchCollector.GetParameters(paramList);
            this.lastDaysCollector.GetParameters(paramList);
            this.chartTypeCollector.GetParameters(paramList);
            this.jobNamePatternCollector.GetParameters(paramList);
            this.listDrillInDataCollector.GetParameters(paramList);
            // This report always asks for archive backups. The value is fixed here, so a backup
            // type stored in the saved parameters never changes it.
            paramList.Add(ReportParameters.BackupType, BackupTypeUtility.BackupTypeToReportParameterValue(BackupType.ArchiveBackup));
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
            // Children are checked in form order, and the first failure ends the chain. It returns
            // false with controlToFocus as set by the failing child, and later children are not
            // checked.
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

            if (false == this.lastDaysCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            if (false == this.chartTypeCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            if (false == this.jobNamePatternCollector.VerifyParameters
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

            // This is reached only when all five children pass. Resetting to null keeps a focus
            // target left by the last child from reaching the caller on success.
            controlToFocus = null;

            return true;
        }
        #endregion
    }
}
