/*
 * Holds a trend line from Start to End as a SortedDictionary of DateTime to double, which keeps
 * points in time order with one value per time.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class TrendLineData
    {
        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public DateTime End { get; set; }

        [DataMember]
        public SortedDictionary<DateTime, double> Data { get; set; }
    }
}
