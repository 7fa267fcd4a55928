/*
 * Holds one trend sample as a data contract: a time, a DateType value and an int usage figure.
 */
using System.Runtime.Serialization;
using System;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class NicTrendData
    {
        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public DateType DateType { get; set; }

        [DataMember]
        public int Usage { get; set; }
    }
}
