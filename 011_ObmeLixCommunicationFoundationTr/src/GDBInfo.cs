/*
 * Bundles branch sites, groups and per-branch settings with the local branch ID, the sites and
 * groups reported as duplicates, and an isOverwrite flag; the properties are camel-cased, and
 * DataMember uses these names on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class GDBInfo
    {
        [DataMember]
        public Int64 localBranchID { get; set; }
        
        [DataMember]
        public BranchSite[] duplicateBranches { get; set; }
        [DataMember]
        public BranchGroup[] duplicateGroups { get; set; }
        [DataMember]
        public Boolean isOverwrite { get; set; }

        [DataMember]
        public BranchSite[] sites { get; set; }
        [DataMember]
        public BranchGroup[] groups { get; set; }
        [DataMember]
        public BranchSettingEntry[] settings { get; set; }
    }
}
