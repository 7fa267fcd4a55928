/*
 * Holds the same three node fields as BackupStatusNodeInfo but has no Equals override, so two
 * instances compare by reference.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class DedupeStatusNode
    {
        [DataMember]
        public String NodeName { get; set; }
        [DataMember]
        public String BranchName { get; set; }
        [DataMember]
        public long BranchID { get; set; }
    }
}
