using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Node with its OS category and the agents installed on it.
    /// </summary>
    [DataContract]
    public class TierNodesDetail
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        /// <summary>
        /// name of the node
        /// </summary>
        [DataMember]
        public string NodeName { get; set; }

        /// <summary>
        /// node os category
        /// </summary>
        [DataMember]
        public OsTypeCategory OSCategory { get; set; }

        /// <summary>
        /// agents running on the node
        /// </summary>
        [DataMember]
        public string[] Agents { get; set; }
    }
}
