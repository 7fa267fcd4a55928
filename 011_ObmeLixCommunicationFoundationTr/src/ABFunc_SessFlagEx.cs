/*
 * Carries two 64-bit values, flagex and encralgo, as a serializable WCF data contract.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class ABFunc_SessFlagEx
	{
		[DataMember]
		public Int64 flagex { get; set; }
		
		[DataMember]
		public  Int64 encralgo { get; set; }
	}
}
