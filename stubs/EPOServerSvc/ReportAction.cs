// Stand-in for a report action of the EPO server's report plugins (not in the code base): the
// reporting service's action files name it; run on the server it makes the named report.
using System;
using EPO.Framework.Actions;
using EPO.Framework.Objects;

namespace EPOServerSvc
{
    [Serializable]
    [ShortTypeName("ReportAction")]
    public class ReportAction : EPOAction
    {
        private string reportName;

        [Field]
        public string ReportName
        {
            get { return reportName; }
            set { reportName = value; }
        }

        public override object ExecuteAction()
        {
            return string.Format("Report {0} made at {1:yyyy-MM-dd HH:mm:ss}", reportName, DateTime.Now);
        }
    }
}
