/*
 * Adds a SerialNum string to the inherited tape data; the serializer writes the base members
 * before this one.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class ABFunc_TapeDataEx2W:ABFunc_TAPEDATAEX
	{
		[DataMember]
		public string SerialNum { get; set; }
	}
}
