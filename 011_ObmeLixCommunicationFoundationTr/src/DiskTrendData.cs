/*
 * One disk throughput sample: its time, the DateType period it belongs to, and the throughput
 * value.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class DiskTrendData
    {
        [DataMember]
        public DateTime Time { get; set; }
        [DataMember]
        public DateType DateType { get; set; }
        [DataMember]
        public Int64 Throughput { get; set; }
    }
}
