/*
 * Pairs a DR_Status value with an int Count for serialization.
 */
using System.Runtime.Serialization;	
namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
    public class DR_NodeDRStatus
    {
		[DataMember]
		public int Count { get; set; }
		
		[DataMember]
		public DR_Status Status { get; set; }
    }
}
