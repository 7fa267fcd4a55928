/*
 * Identifies a node by branch and name together with the number, id and name of its most recent
 * backup job, and a flag for whether that backup covered the full node; all members are plain
 * serialized properties.
 */
using System.Runtime.Serialization;	
namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class DR_NodesWithoutDRStatus
	{
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }
		
		[DataMember]
		public string NodeName { get; set; }
		
		[DataMember]
		public int MostRecentBackupJobNumber { get; set; }
		
		[DataMember]
		public int MostRecentBackupJobId { get; set; }
		
		[DataMember]
		public string MostRecentBackupJobName { get; set; }
		
		[DataMember]
		public bool IsFullNodeInMostRecentBackup { get; set; }
	}
}
