/*
 * Describes a node's encryption settings: the NER_EncyptionMethod used at the agent, at the server
 * during backup and at the server during migration. It adds flags for whether all backup sessions
 * are encrypted, whether the password is remembered in the database and whether sessions are
 * protected by a session password.
 */
using System.Runtime.Serialization;	
namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class NER_NodeWithEncryptedSessionsStatus
	{
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

		#region Properties
		
		[DataMember]
		public string NodeName { get; set; }
		
		[DataMember]
		public NER_EncyptionMethod EncryptMethodAtAgent { get; set; }
		
		[DataMember]
		public NER_EncyptionMethod EncryptMethodAtServerDuringBackup { get; set; }
		
		[DataMember]
		public NER_EncyptionMethod EncryptMethodAtServerDuringMigration { get; set; }
		
		[DataMember]
		public bool AllBackupSessionEncrypted { get; set; }
		
		[DataMember]
		public bool RememberPasswordInDB { get; set; }
		
		[DataMember]
		public bool ProtectedBySessionPassword { get; set; }
		#endregion
	}
}
