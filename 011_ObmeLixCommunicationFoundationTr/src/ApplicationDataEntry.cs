/*
 * Groups an array of ApplicationType values with a start and end DateTime; nothing checks their
 * order or that AllTypes is set.
 */
using System.Runtime.Serialization;
using System;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class ApplicationDataEntry
    {
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public ApplicationType[] AllTypes { get; set; }
    }
}
