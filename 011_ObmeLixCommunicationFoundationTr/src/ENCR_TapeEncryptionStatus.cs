/*
 * Pairs an ENCR_EncyptionStatus value with an int count, serialized as a data contract with no
 * logic.
 */
using System.Runtime.Serialization;
			
namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class ENCR_TapeEncryptionStatus
	{
		#region Properties
		
		[DataMember]
		public ENCR_EncyptionStatus EncryptionStatus { get; set; }
		
		[DataMember]
		public int Count { get; set; }
		#endregion
	}
}
