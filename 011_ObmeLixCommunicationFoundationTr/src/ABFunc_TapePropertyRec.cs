/*
 * Bundles tape properties for serialization: an ABFunc_TapeDataEx2W record plus a 16-bit tape
 * type, four 64-bit format, kilobytes-written, write and read values, a 64-bit extended flag and a
 * reserved string.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class ABFunc_TapePropertyRec
	{
		[DataMember]
		public ABFunc_TapeDataEx2W tapeData { get; set; }
		
		[DataMember]
		public  Int16              tapetype { get; set; }
		
		[DataMember]
		public  Int64              lastformat { get; set; }
		
		[DataMember]
		public  Int64              curkbwritten { get; set; }
		
		[DataMember]
		public  Int64              lastwrite { get; set; }
		
		[DataMember]
		public  Int64              lastread { get; set; }
		
		[DataMember]
		public  Int64              tapeflag_ext { get; set; }
		
		[DataMember]
		public  String             reserved { get; set; }
	}
}
