/*
 * Lists a node by branch and name with a tape's name, 16-bit random ID, serial number and media
 * code. It has separate onsite and offsite flags, and nothing here keeps those two flags mutually
 * exclusive.
 */
using System;
using System.Runtime.Serialization;	
namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class NER_NodeWithoutEncryptedSessionsStatus
	{
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }
		
		[DataMember]
		public string NodeName { get; set; }

		[DataMember]
		public string TapeName { get; set; }
		
		[DataMember]
        public UInt16 RandomID { get; set; }

		[DataMember]
		public string SerialNumber { get; set; }

		[DataMember]
		public Int16 MediaCode { get; set; }
		
		[DataMember]
		public bool IsOnsite { get; set; }
		
		[DataMember]
		public bool IsOffsite { get; set; }
	}
}
