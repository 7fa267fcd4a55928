/*
 * Describes one node tagged with its branch, plus five int members (Replication, Disk, Cloud,
 * TapeOnsite, TapeOffSite), serialized as a data contract.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class RTORPONodeDetail
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName
        {
            get;
            set;
        }

        [DataMember]
        public int Replication
        {
            get;
            set;
        }

        [DataMember]
        public int Disk
        {
            get;
            set;
        }

        [DataMember]
        public int Cloud
        {
            get;
            set;
        }

        /// <summary>
        /// TapeOnsite and TapeOffSite differ in casing. The names are wire names as written, so a
        /// peer must match each exactly.
        /// </summary>
        [DataMember]
        public int TapeOnsite
        {
            get;
            set;
        }

        [DataMember]
        public int TapeOffSite
        {
            get;
            set;
        }
    }
}
