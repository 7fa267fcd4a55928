/*
 * Pairs a 32-bit node id with its name as a serializable data contract.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
    public class NodeInfo
	{
		[DataMember]
		public Int32 Id { get; set; }

		[DataMember]
		public string Name { get; set; }
	}
}
