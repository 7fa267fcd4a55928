/*
 * Carries CPU and operating system details for one node as a data contract with no logic: branch,
 * node name, OS and service pack, CPU and core counts, manufacturer, an int architecture code,
 * speed, L2 cache and the poll time.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class CPUReport_Details
	{
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

		#region Properties
		
		[DataMember]
		public string NodeName { get; set; }
		
		[DataMember]
		public string OSName { get; set; }
		
		[DataMember]
		public string ServicePack { get; set; }
		
		[DataMember]
		public int NumberOfCPUs { get; set; }
		
		[DataMember]
		public int NumberOfCores { get; set; }
		
		[DataMember]
		public string Manufacture { get; set; }
		
		[DataMember]
		public int Architecture { get; set; }
		
		[DataMember]
		public int CPUSpeed { get; set; }
		
		[DataMember]
		public int L2Cache { get; set; }
		
		[DataMember]
		public DateTime PollTime { get; set; }
		#endregion
	}
}
