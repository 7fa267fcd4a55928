/*
 * Reports license usage: total and used counts, an expiry flag and time, and the licensed branch
 * names; IsExpired is a stored field, not derived from ExpireTime here.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class LicenseInformation
    {
        [DataMember]
        public int TotalCount { get; set; }
        [DataMember]
        public int UsedCount { get; set; }
        [DataMember]
        public bool IsExpired { get; set; }
        [DataMember]
        public DateTime ExpireTime { get; set; }
        [DataMember]
        public String[] LicensedBranches { get; set; }
    }
}
