/*
 * Carries one node's fiber card details for serialization: branch ID, node name, OS and service
 * pack. The card fields cover availability, caption, description, driver name and version,
 * manufacturer, supported protocol, hardware version, data width, transfer rate, controlled-device
 * limit and a last-update time.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class FCR_FiberCardInfo  
	{
        [DataMember]
        public long BranchID { get; set; }

		#region Properties
		
		[DataMember]
		public string NodeName { get; set; }
		
        [DataMember]
		public string OSName { get; set; }

		[DataMember]
        public string ServicePack { get; set; }
		
		[DataMember]
		public int Availability { get; set; }
		
		[DataMember]
		public string Caption { get; set; }
		
		[DataMember]
		public string Description { get; set; }
		
		[DataMember]
		public string DriverName { get; set; }
		
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Manufacturer { get; set; }
		
		/// <summary>
		/// Renaming ProtocalSupported changes its serialized member name, since no explicit Name is
		/// set.
		/// </summary>
		[DataMember]
		public int ProtocalSupported { get; set; }
		
		[DataMember]
		public string HardwareVersion { get; set; }
		
		[DataMember]
		public string DriverVersion { get; set; }
		
		[DataMember]
		public int MaxDataWidth { get; set; }
		
		[DataMember]
		public long MaxTransferRate { get; set; }
		
		[DataMember]
		public int MaxNumberControlled { get; set; }
		
		[DataMember]
		public DateTime LastUpdate { get; set; }
		#endregion
	}
}
