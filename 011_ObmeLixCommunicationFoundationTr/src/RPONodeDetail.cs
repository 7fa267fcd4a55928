/*
 * Describes one recovery point of a node as plain serialized properties: branch, node name, backup
 * date, recovery point number, its RecoveryPointIntegrality, the BackupMethod, a DRAvailable flag
 * and a recovery entity name.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class RPONodeDetail
	{
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

		#region Properties
		
		[DataMember]
        public string NodeName { get; set; }

		[DataMember]
        public DateTime BkpDate { get; set; }

		[DataMember]
        public int RecoveryPointNum { get; set; }

		[DataMember]
        public RecoveryPointIntegrality RecoveryPointIntegrality { get; set; }

		[DataMember]
        public BackupMethod BkpMethod { get; set; }

		[DataMember]
        public bool DRAvailable { get; set; }

        [DataMember]
        public string RecoveryEntityName { get; set; }
		#endregion
	}
}
