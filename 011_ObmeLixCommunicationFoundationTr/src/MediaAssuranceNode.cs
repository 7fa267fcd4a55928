/*
 * Identifies a node by name, branch name and branch ID; its members are named Name and BranchId,
 * not NodeName and BranchID.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class MediaAssuranceNode
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public long BranchId { get; set; }

    }
}
