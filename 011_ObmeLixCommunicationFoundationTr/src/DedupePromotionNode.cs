/*
 * Holds an int media count and an int retention value as a data contract.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class DedupePromotionNode
	{
		[DataMember]
		public int MediaCount{ get; set; }

		[DataMember]
		public int Retention{ get; set; }
	}
}
