/*
 * Groups VolumeDataKey entries under a start and end time; nothing checks the order of the times
 * or that DataKeys is set.
 */
using System.Runtime.Serialization;
using System;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class VolumeTrendEntry
    {
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public VolumeDataKey[] DataKeys { get; set; }
    }
}
