/*
 * Holds one address entry of a NIC report as three strings. It stays [Serializable] because
 * NICReportData embeds arrays of it.
 */
using System;

namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [Serializable()]
    public class NICReportIPInfo
    {
        public string SubNet
        {
            get;
            set;
        }

        public string SubNetMask
        {
            get;
            set;
        }

        public string IpAddress
        {
            get;
            set;
        }
    }
}
