/*
 * Holds a session's root path, start time and SessionStatus as a serializable data contract with
 * no logic.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class RecoveryPointSessionDetail
	{
		#region Properties
		
		[DataMember]
		public string RootPath { get; set; }
		
		[DataMember]
		public DateTime StartTime { get; set; }
		
		[DataMember]
		public SessionStatus SessionStatus { get; set; }
		#endregion
	}
}
