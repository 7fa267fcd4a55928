/*
 * Describes one node, tagged with its BranchID and BranchName, for data contract serialization,
 * together with a DateTime and a TapeInfo array.
 */
using System;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class DR_NodesWithDRStatus
    {
        [System.Runtime.Serialization.DataMember]
        public long BranchID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string BranchName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string NodeName
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime.MinValue when never set.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime MostRecentSuccessfulDRBackup
        {
            get;
            set;
        }

        /// <summary>
        /// Null unless assigned. An empty array and null serialize differently.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public TapeInfo[] TapeForMostRecentSuccessfulDRBackup
        {
            get;
            set;
        }
    }
}
