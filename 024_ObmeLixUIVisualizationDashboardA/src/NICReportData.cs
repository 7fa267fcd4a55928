/*
 * Serializable report row for one network card on a node. It holds OS details, a long speed and a
 * MAC string, plus nested NICReportIPInfo entries.
 */
using System;

namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [Serializable()]
    public class NICReportData
    {
        public string NodeName
        {
            get;
            set;
        }

        public string OSName
        {
            get;
            set;
        }

        public string ServicePack
        {
            get;
            set;
        }

        public string Manufacturer
        {
            get;
            set;
        }

        public long Speed
        {
            get;
            set;
        }

        public string MACAddress
        {
            get;
            set;
        }

        /// <summary>
        /// This nested array is serialized along with the row, so NICReportIPInfo must stay
        /// [Serializable]. It may be null or hold several entries.
        /// </summary>
        public NICReportIPInfo[] IpInformations
        {
            get;
            set;
        }
    }
}
