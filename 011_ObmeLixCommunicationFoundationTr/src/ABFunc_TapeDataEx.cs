/*
 * Describes one tape data entry as a data contract, with byte, 16-bit and 32-bit unsigned fields
 * for session, path, name IDs, file date and size, chunk number and offset, record position and a
 * flag. ABFunc_TapeDataEx2W builds on it.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	/// <summary>
	/// With no Name set on DataContract, the class name ABFunc_TAPEDATAEX is the contract name, so
	/// renaming it changes what peers see.
	/// </summary>
	[DataContract]
	public class ABFunc_TAPEDATAEX
	{		
		[DataMember]
		public byte DataType { get; set; }
		
		[DataMember]
		public byte SesType { get; set; }
		
		[DataMember]
		public UInt16 SesStatus { get; set; }
		
		[DataMember]
		public UInt32 SessionID { get; set; }
		
		[DataMember]
		public UInt32 PathID { get; set; }
		
		[DataMember]
		public UInt32 LongNameID { get; set; }
		
		[DataMember]
		public UInt32 ShortNameID { get; set; }
		
		[DataMember]
		public UInt32 FileDate { get; set; }
		
		[DataMember]
		public UInt32 FileSizeHigh { get; set; }
		
		[DataMember]
		public UInt32 FileSize { get; set; }
		
		[DataMember]
		public UInt32 QFAChunkNum { get; set; }
		
		[DataMember]
		public UInt32 QFAChunkOffset { get; set; }
		
		[DataMember]
		public UInt32 recordPos { get; set; }
		
		[DataMember]
		public UInt32 tapedataFlag { get; set; }
	}
}
