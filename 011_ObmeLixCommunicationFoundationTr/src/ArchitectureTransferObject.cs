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
    }

    /// <summary>
    /// Starts at 1, so an unset value of 0 matches neither Group nor Branch.
    /// </summary>
    public enum BranchParameterType : int 
    { 
        Group = 1, 
        Branch = 2 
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
