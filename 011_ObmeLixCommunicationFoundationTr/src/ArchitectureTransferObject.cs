using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class BranchNodeInfo
    {
        [DataMember]
        public long BranchID { get; set; }
        [DataMember]
        public String BranchName { get; set; }
        [DataMember]
        public String NodeName { get; set; }
    }
    
    /// <summary>
    /// Stopped is 0 as the first member, so a default value reads as stopped.
    /// </summary>
    public enum ServiceStatus
    {
        Stopped,
        Running,

        // Other names the callers use: an alias has the value of the member it names.
        Started = Running,
    }

    /// <summary>
    /// Starts at 1, so an unset value of 0 matches neither Group nor Branch.
    /// </summary>
    public enum BranchParameterType : int 
    { 
        Group = 1, 
        Branch = 2,

        // Other names the callers use: an alias has the value of the member it names.
        GROUP = Group,
        BranchGroup = Group,
        ByGroup = Group,
        BRANCH = Branch,
        Site = Branch,
        SingleSite = Branch,
        BranchId = Branch,
        All = 0,
        ALLRHODCs = 3,
        AM = 4,
        ByNodeID = 5,
        NodeID = ByNodeID,
        ByNodeName = 6,
        Global = 7,
        GroupHierarchy = 8,
        Manual = 9,
        PARENTS = 10,
        Root = 11,
        Selection = 12,
        ServerGroup = 13,
    }

    [DataContract]
    public class BranchParameter
    {
        [DataMember]
        public BranchParameterType ParameterType { get; set; }
        /// <summary>
        /// Holds a group ID or a branch ID according to ParameterType.
        /// </summary>
        [DataMember]
        public Int64 Parameter { get; set; }
    }
}
