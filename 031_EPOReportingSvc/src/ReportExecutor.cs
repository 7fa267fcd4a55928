using System;
using EPO.Framework;
using EPO.Framework.Threading;
using EPO.Framework.Objects;
using System.Xml;
using EPO.Framework.Actions;

namespace EPOReportingSvc
{
    /// <summary>
    /// <b>ReportExecutor</b> uses a job to parse the report
    /// configuration and execute a report at a given time.
    /// </summary>
    public class ReportExecutor : Job
    {
        private ReportInformation info;

        public ReportExecutor(ReportInformation info)
        {
            this.info = info;
        }

        /// <summary>
        /// Info about the report currently running
        /// </summary>
        public ReportInformation Report
        {
            get
            {
                return info;
            }
        }

        /// <summary>
        /// Runs on the job's thread. Only Execute is inside the try, so an unreadable ActionFile or
        /// bad action XML leaves Run before the done log.
        /// </summary>
        protected override object Run()
        {
            XmlDocument d = new XmlDocument();
            d.Load(info.ActionFile);

            EPOAction a = (EPOAction)XmlBuilder.BuildFromXml(typeof(EPOAction),
                d.DocumentElement);
            try
            {
                a.Execute();
            }
            catch (Exception e)
            {
                EPOApp.LogE("Error in report:", e.StackTrace);
            }
            EPOApp.LogI("Report {0} is done!", Report.ReportName);
            return 0;
        }
    }
}
