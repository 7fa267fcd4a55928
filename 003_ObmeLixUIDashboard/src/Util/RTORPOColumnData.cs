/*
 * Carries the filter strings and result tables for one RTORPO column. The constructor sets only
 * the date range, server and method name, so the two tables, DataOrder and DetailTitle stay null
 * until assigned.
 */
using System.Data;

namespace ObmeLix.UI.Dashboard.Util
{
    public class RTORPOColumnData
    {
        public string DateRange { get; set; }
        public string BackupServer { get; set; }
        public string MethodName { get; set; }
        public DataTable RTORPODetail { get; set; }
        public DataTable RTORPOStat { get; set; }
        public string[] DataOrder { get; set; }
        public string DetailTitle { get; set; }

        public RTORPOColumnData(string dateRange, string backupServer, string methodName)
        {
            this.DateRange = dateRange;
            this.MethodName = methodName;
            this.BackupServer = backupServer;
        }
    }
}
