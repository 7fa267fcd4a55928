/*
 * Carries the settings and result table of a node performance report: branch name, DataRange, top
 * count, IsFastest flag, node filter, node name pattern, tier and column order.
 */
using System.Data;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Node Performance report data
    /// </summary>
    public class NodePerformanceReportData
    {
        public string BranchName
        {
            get;
            set;
        }
        public string DataRange
        {
            get;
            set;
        }
        public int Top
        {
            get;
            set;
        }
        public ObmeLix.CommunicationFoundation.TransferObject.NodeFilter NodeFilter
        {
            get;
            set;
        }
        public bool IsFastest
        {
            get;
            set;
        }
        public DataTable Data
        {
            get;
            set;
        }
        public string[] DataOrder
        {
            get;
            set;
        }
        /// <summary>
        /// Pattern string to know which nodes are chosen.
        /// </summary>
        public string NodeNamePattern
        {
            get;
            set;
        }
        /// <summary>
        /// Node tier.
        /// </summary>
        public int NodeTier
        {
            get;
            set;
        }
        /// <summary>
        /// cstr.
        /// </summary>
        public NodePerformanceReportData(string dataRange, int top, bool isFastest, string nodeName, int nodeTier, DataTable data)
        {
            // The nodeName argument is stored as NodeNamePattern. BranchName, NodeFilter and
            // DataOrder are not set here and stay null until a caller assigns them.
            this.DataRange = dataRange;
            this.Top = top;
            this.IsFastest = isFastest;
            this.NodeNamePattern = nodeName;
            this.NodeTier = nodeTier;
            this.Data = data;
        }
    }
}
