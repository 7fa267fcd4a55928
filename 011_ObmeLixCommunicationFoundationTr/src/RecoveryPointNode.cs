/*
 * Summarizes a node's recovery points: branch, node name, a recovery point number, and the time,
 * RecoveryPointIntegrality and DR-available flag of the most recent recovery point.
 */
using System;
using System.Runtime.Serialization;
namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class RecoveryPointNode
	{
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

		#region Properties
		
		[DataMember]
		public string NodeName { get; set; }
		
		[DataMember]
		public int RecoveryPointNumber { get; set; }
		
		[DataMember]
		public DateTime MostRecentRecoveryPointTime { get; set; }
		
		[DataMember]
		public RecoveryPointIntegrality MostRecentRecoveryPointIntegrality { get; set; }
		
		[DataMember]
		public bool MostRecentRecoveryPointDRAvailable { get; set; }
		#endregion
	}
}
