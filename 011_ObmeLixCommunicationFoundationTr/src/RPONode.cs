/*
 * Holds int counts named Replication, Disk, Cloud, TapeOnsite and TapeOffsite for one Date, with a
 * summed total.
 */
using System;
using System.Runtime.Serialization;
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class RPONode
    {
		[DataMember]
	    public int Replication { get; set; }

		[DataMember]
        public int Disk { get; set; }

		[DataMember]
        public int Cloud { get; set; }

		[DataMember]
        public int TapeOnsite { get; set; }

		[DataMember]
        public int TapeOffsite { get; set; }

		[DataMember]
        public DateTime Date { get; set; }

		/// <summary>
		/// Adds Replication, Disk, TapeOnsite and TapeOffsite; for example 2, 3, 1 and 4 give 10.
		/// Without DataMember it is not serialized, so it is recomputed from the counts on read.
		/// </summary>
		public int TotalNodes
		{
            get
            {
                return (Replication + Disk + TapeOnsite + TapeOffsite);
            }
		}
    }
}
