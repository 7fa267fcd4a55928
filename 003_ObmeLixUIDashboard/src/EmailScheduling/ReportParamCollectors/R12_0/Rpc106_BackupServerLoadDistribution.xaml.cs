/*
 * Parameter page for report 106, built from four child collectors: branch, last days, backup
 * method and chart type. Setting, getting and verifying are passed to each child in that same
 * order. Every child reads from or adds to one shared parameter list. Verification stops at the
 * first child that fails.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_0
{
    /// <summary>
    /// Interaction logic for Rpc106_BackupServerLoadDistribution.xaml
    /// </summary>
    public partial class Rpc106_BackupServerLoadDistribution : UserControl, IReportParamCollector
    {
        public Rpc106_BackupServerLoadDistribution()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The interface is implemented explicitly, so these members are reachable only through an
        /// IReportParamCollector reference.
        /// </summary>
        int IReportParamCollector.ReportId
        {
            get 
            {
                return 106;
            }
        }

        string IReportParamCollector.ReportName
        {
            get 
            {
                return Resource.WPFDashboard.WorkLoadTitle;
            }
        }

        string IReportParamCollector.ReportDescription
        {
            get 
            {
                return Resource.WPFDashboard.WorkLoadDescription;
            }
        }

        UIElement IReportParamCollector.View
        {
            // The control itself is what gets shown for this report.
            get { return this; }
        }

        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            ((ICollectorControl)this.branchCollector).SetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).SetParameters(paramList);
            ((ICollectorControl)this.backupMethodCollector).SetParameters(paramList);
            ((ICollectorControl)this.chartTypeCollector).SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // Each call starts a fresh list, and each child adds its own keys to it.
            IParamList paramList = ParamStringFactory.CreateParamList();

            ((ICollectorControl)this.branchCollector).GetParameters(paramList);
            ((ICollectorControl)this.lastDaysCollector).GetParameters(paramList);
            ((ICollectorControl)this.backupMethodCollector).GetParameters(paramList);
            ((ICollectorControl)this.chartTypeCollector).GetParameters(paramList);

            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            // On a failure the child's controlToFocus is passed back unchanged, and the later
            // children are not checked.
            if (! ((ICollectorControl)this.branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (! ((ICollectorControl)this.lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (! ((ICollectorControl)this.backupMethodCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            if (! ((ICollectorControl)this.chartTypeCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // Reset so that a successful result never points at a control.
            controlToFocus = null;
            return true;
        }
    }
}
