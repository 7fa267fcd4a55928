/*
 * Describes one polled volume on a node. Size, unused space and unused percent are sent; used
 * space and used percent are derived from them.
 */
using System.Runtime.Serialization;
using System;
namespace ObmeLix.CommunicationFoundation.TransferObject
{
	[DataContract]
	public class VolumeReportData
	{
		#region Properties
		
		[DataMember]
		public string NodeName { get; set; }
		
		[DataMember]
		public string OS { get; set; }
		
		[DataMember]
		public string MountPoint { get; set; }
		
		[DataMember]
		public Int32 ClusterSize { get; set; }
		
		[DataMember]
		public Int64 VolumeSize { get; set; }
		
		[DataMember]
		public Int64 VolumeUnusedSpace { get; set; }
		
		/// <summary>
		/// Not serialized; computed from the two sizes, for example 500 minus 120 gives 380, and
		/// negative if unused exceeds size.
		/// </summary>
		public Int64 VolumeUsedSpace { get { return VolumeSize - VolumeUnusedSpace; } }
		
		[DataMember]
		public Int32 VolumeUnusedSpacePercent { get; set; }
		
		/// <summary>
		/// Not serialized; 100 minus the unused percent, for example 30 gives 70, and nothing
		/// clamps it to the range 0 to 100.
		/// </summary>
		public Int32 VolumeUsedSpacePercent { get { return (100 - VolumeUnusedSpacePercent); } }
		
		[DataMember]
		public Int32 VolumeType { get; set; }
		
		[DataMember]
		public string DiskName { get; set; }
		
		[DataMember]
		public Boolean Compressed { get; set; }
		
		[DataMember]
		public string FileSystemType { get; set; }
		
		[DataMember]
		public DateTime PollTime { get; set; }
		#endregion
	}
}
