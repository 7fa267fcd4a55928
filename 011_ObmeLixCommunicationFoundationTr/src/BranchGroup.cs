/*
 * Describes a branch group: its ID, name and description, and its members held in two arrays, as
 * BranchSite objects and as branch IDs.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class BranchGroup
    {
        [DataMember]
        public Int64 ID { get; set; }
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public BranchSite[] BranchSites { get; set; }
        [DataMember]
        public Int64[] BranchIDs { get; set; }
    }
}
