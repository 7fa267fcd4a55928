/*
 * Collects and checks the parameters for the operating system report. Four child collectors handle
 * their own keys: branch, node group, node name pattern and node tier. Two text boxes held
 * directly by this class carry the OS name and SP name patterns. Loading and reading place the
 * patterns between the branch and node group children in one shared list, and verification covers
 * only the four children.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.SRM
{
    /// <summary>
    /// Interaction logic for Rpc307_OsReport.xaml
    /// </summary>
    public partial class Rpc307_OsReport : UserControl, IReportParamCollector
    {
        public Rpc307_OsReport()
        {
            InitializeComponent();
        }

        #region IReportParamCollector Members

        int IReportParamCollector.ReportId
        {
            get { return 307; }
        }

        string IReportParamCollector.ReportName
        {
            get { return WPFDashboard.ReportName_OSReport; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return WPFDashboard.ReportDesc_OSReport; }
        }

        UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            this.branchCollector.SetParameters(paramList);
            // Missing keys fall back to the default patterns. Stored values are shown as they are,
            // without trimming.
            this.textBox_OSNamePattern.Text = paramList.GetValue
            (
                ReportParameters.OSNamePattern, 
                ReportParameterDefaultValues.OSNamePattern
            );
            this.textBox_SPNamePattern.Text = paramList.GetValue
            (
                ReportParameters.SPNamePattern, 
                ReportParameterDefaultValues.SPNamePattern
            );

            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            IParamList paramList = ParamStringFactory.CreateParamList();

            this.branchCollector.GetParameters(paramList);
            // Leading and trailing spaces are removed before storing, so "  abc  " is stored as
            // "abc", and text made only of spaces becomes an empty string.
            paramList.Add(ReportParameters.OSNamePattern, this.textBox_OSNamePattern.Text.Trim());
            paramList.Add(ReportParameters.SPNamePattern, this.textBox_SPNamePattern.Text.Trim());

            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);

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
            // Stops at the first child that fails and returns that child's controlToFocus. The two
            // text patterns are never checked, so any text, including empty, is accepted.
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

            if (false == this.nodeGroupCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            if (false == this.nodeNamePatternCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            if (false == this.nodeTierCollector.VerifyParameters
                (
                    paramList,
                    ownerForMessage,
                    titleForMessage,
                    out controlToFocus
                ))
            {
                return false;
            }

            // All four children passed, so no control needs focus.
            controlToFocus = null;

            return true;
        }
        #endregion

        /// <summary>
        /// Reloads the node group choices for the branch now chosen, passing the branch child's
        /// existence flag along with the branch.
        /// </summary>
        private void OnBranchChanged()
        {
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
