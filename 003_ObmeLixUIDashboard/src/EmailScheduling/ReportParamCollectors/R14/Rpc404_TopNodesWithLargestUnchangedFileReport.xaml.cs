using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R14
{
    /// <summary>
    /// The e-mailed report of the nodes with the largest unchanged files: top count, ranking by
    /// file count or size, the unchanged duration and the node filters.
    /// </summary>
    public partial class Rpc404_TopNodesWithLargestUnchangedFileReport : UserControl, IReportParamCollector
    {
        public Rpc404_TopNodesWithLargestUnchangedFileReport()
        {
            InitializeComponent();
        }

        public int ReportId
        {
            get { return 404; }
        }

        public string ReportName
        {
            get { return Resource.WPFDashboard.TopNodesWithLargestUnchangedFile_Title; }
        }

        public string ReportDescription
        {
            get { return Resource.WPFDashboard.TopNodesWithLargestUnchangedFile_Desc; }
        }

        public UIElement View
        {
            get { return this; }
        }

        /// <summary>
        /// The child collectors in form order; each reads and writes its own keys.
        /// </summary>
        private ICollectorControl[] Collectors
        {
            get { return new ICollectorControl[] { branchCollector, topCountCollector, topFilterCollector, viewDateRangeCollector, nodeGroupCollector, nodeNamePatternCollector, nodeTierCollector }; }
        }

        public void SetParameters(IParamList paramList)
        {
            foreach (ICollectorControl collector in Collectors)
            {
                collector.SetParameters(paramList);
            }
        }

        public IParamList GetParameters()
        {
            IParamList paramList = ParamStringFactory.CreateParamList();
            foreach (ICollectorControl collector in Collectors)
            {
                collector.GetParameters(paramList);
            }
            return paramList;
        }

        /// <summary>
        /// Stops at the first collector that rejects its input; that collector names the control.
        /// </summary>
        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            controlToFocus = null;
            foreach (ICollectorControl collector in Collectors)
            {
                if (!collector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
                {
                    return false;
                }
            }
            return true;
        }

        private void OnBranchChanged()
        {
            nodeGroupCollector.LoadGroups(branchCollector.IsBranchExist, branchCollector.Branch);
        }
    }
}
