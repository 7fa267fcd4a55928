/*
 * Collects the parameters for report 403 by composing seven child collector controls.
 * SetParameters and GetParameters pass one shared parameter list to every child in the same fixed
 * order, and GetParameters starts from a list obtained from ParamStringFactory. VerifyParameters
 * checks the children in that same order and stops at the first failure, handing back the control
 * the failing child chose for focus. OnBranchChanged refreshes the node group choices from the
 * branch collector's current state.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.UI.Dashboard.Util;
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    /// <summary>
    /// Rpc403_ApplicationDataTrendReport.xaml 的交互逻辑
    /// </summary>
    public partial class Rpc403_ApplicationDataTrendReport : UserControl, IReportParamCollector
    {
        public Rpc403_ApplicationDataTrendReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector members

        /// <summary>
        /// The factory's GetCollectorForReport returns the first registered collector whose
        /// ReportId matches, so this value is what ties this control to report 403.
        /// </summary>
        public int ReportId
        {
            get { return 403; }
        }

        public string ReportName
        {
            get { return Resource.WPFDashboard.AppDataTrend_Title; }
        }

        public string ReportDescription
        {
            get { return Resource.WPFDashboard.AppDataTrend_Description; }
        }

        /// <summary>
        /// The collector returns itself, so the host displays this same instance as the report's
        /// parameter view.
        /// </summary>
        public UIElement View
        {
            get { return this; }
        }

        /// <summary>
        /// Every child receives the same list and reads only the entries it uses.
        /// </summary>
        public void SetParameters(IParamList paramList)
        {
            ((ICollectorControl)branchCollector).SetParameters(paramList);
            ((ICollectorControl)nodeGroupCollector).SetParameters(paramList);
            ((ICollectorControl)nodeNamePatternCollector).SetParameters(paramList);
            ((ICollectorControl)nodeTierCollector).SetParameters(paramList);
            ((ICollectorControl)lastDaysCollector).SetParameters(paramList);
            ((ICollectorControl)forecastCollector).SetParameters(paramList);
            ((ICollectorControl)listDrillInDataCollector).SetParameters(paramList);
        }

        public IParamList GetParameters()
        {
            // The children then fill this list one after another, and the filled list is returned
            // to the caller.
            IParamList paramList = ParamStringFactory.CreateParamList();
            ((ICollectorControl)branchCollector).GetParameters(paramList);
            ((ICollectorControl)nodeGroupCollector).GetParameters(paramList);
            ((ICollectorControl)nodeNamePatternCollector).GetParameters(paramList);
            ((ICollectorControl)nodeTierCollector).GetParameters(paramList);
            ((ICollectorControl)lastDaysCollector).GetParameters(paramList);
            ((ICollectorControl)forecastCollector).GetParameters(paramList);
            ((ICollectorControl)listDrillInDataCollector).GetParameters(paramList);
            return paramList;
        }

        /// <summary>
        /// Checks read the list passed in rather than the controls, so callers should pass the list
        /// from GetParameters; LastDaysCollector, for instance, validates the LastDays entry in it.
        /// </summary>
        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {

            // Each failed check returns at once with controlToFocus as set by the failing child,
            // so later children are not verified.
            if (!((ICollectorControl)branchCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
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
            // Example: a LastDays entry of "0" makes LastDaysCollector show its range warning and
            // set focus to its combo box. It then returns false here, so the forecast and drill-in
            // checks never run.
            if (!((ICollectorControl)lastDaysCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)forecastCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }
            if (!((ICollectorControl)listDrillInDataCollector).VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
            {
                return false;
            }

            // All seven children passed, so controlToFocus is reset to null to report that no
            // control needs focus.
            controlToFocus = null;
            return true;
        }

        #endregion

        /// <summary>
        /// Passes the branch collector's IsBranchExist flag and Branch value to the node group
        /// collector, so the groups it loads follow the current branch.
        /// </summary>
        private void OnBranchChanged()
        {
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
