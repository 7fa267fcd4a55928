using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.CommunicationFoundation.Impl.Reports
{
    /// <summary>
    /// A report the scheduler e-mails: it is handed the service and its parameters, then writes an
    /// HTML file (and its images) into a folder.
    /// </summary>
    public interface IReport
    {
        string ReportName { get; }

        IDBService DBService { get; set; }

        IParamList ParamList { get; set; }

        void Generate(string destFolder, string mainFilename);
    }

    /// <summary>
    /// Base of the reports: the node filter and the branch selection come from the parameters the
    /// schedule editor's collectors wrote.
    /// </summary>
    public abstract class DefaultReport : IReport
    {
        protected IDBService dbService;
        protected IParamList paramList;

        public string ReportName
        {
            get { return GetReportName(); }
        }

        public IDBService DBService
        {
            get { return dbService; }
            set { dbService = value; }
        }

        public IParamList ParamList
        {
            get { return paramList; }
            set { paramList = value; }
        }

        protected NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter
                {
                    Group = paramList.GetValue(ReportParameters.NodeGroup, ReportParameterDefaultValues.NodeGroup),
                    NamePattern = paramList.GetValue(ReportParameters.NodeNamePattern, ReportParameterDefaultValues.NodeNamePattern),
                    Tier = int.Parse(paramList.GetValue(ReportParameters.NodeTier, ReportParameterDefaultValues.NodeTier)),
                };
            }
        }

        /// <summary>
        /// Whether the report lists the data behind its chart ("Yes" in any letter case).
        /// </summary>
        protected bool ListDrillinData
        {
            get { return paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData).ToUpper() == ReportParameterValues.Yes.ToUpper(); }
        }

        /// <summary>
        /// One branch site or one branch group (the default: all branch sites).
        /// </summary>
        protected BranchParameter[] BranchParameters
        {
            get
            {
                return new BranchParameter[]
                {
                    new BranchParameter
                    {
                        ParameterType = BranchUtil.ParamValueToBranchSelectionType(paramList.GetValue(ReportParameters.BranchType, ReportParameterDefaultValues.BranchType)),
                        Parameter = long.Parse(paramList.GetValue(ReportParameters.BranchID, ReportParameterDefaultValues.BranchID)),
                    }
                };
            }
        }

        public void Generate(string destFolder, string mainFilename)
        {
            DoGenerate(destFolder, mainFilename);
        }

        protected abstract string GetReportName();

        protected abstract void DoGenerate(string destFolder, string mainFilename);
    }
}
