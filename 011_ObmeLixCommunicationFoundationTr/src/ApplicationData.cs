/*
 * Pairs a Time with a DateType, an ApplicationType and an Int64 SizeInMb as one data contract row.
 * Time is DateTime.MinValue until set.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class ApplicationData
    {
        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public DateType DateType { get; set; }

        [DataMember]
        public ApplicationType ApplicationType { get; set; }

        [DataMember]
        public Int64 SizeInMb { get; set; }
    }
}
