using System;
using System.Runtime.Serialization;
namespace ObmeLix.CommunicationFoundation.TransferObject
{
	/// <summary>
	/// Summary of the recovery points for one node, including the state of the latest one.
	/// </summary>
	[DataContract]
	public class RecoveryPointNode
	{
		#region Properties
		
		[DataMember]
		public string NodeName { get; set; }
		
		[DataMember]
		public int RecoveryPointNumber { get; set; }
		
		/// <summary>
		/// When RecoveryPointNumber is zero, this and the other "MostRecent" members carry no
		/// meaning, because nothing here enforces a value.
		/// </summary>
		[DataMember]
		public DateTime MostRecentRecoveryPointTime { get; set; }
		
		[DataMember]
		public RecoveryPointIntegrality MostRecentRecoveryPointIntegrality { get; set; }
		
		[DataMember]
		public bool MostRecentRecoveryPointDRAvailable { get; set; }
		#endregion
	}
}
