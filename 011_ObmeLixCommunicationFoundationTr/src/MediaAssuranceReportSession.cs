using System;
using System.Runtime.Serialization;
namespace ObmeLix.CommunicationFoundation.TransferObject
{
	/// <summary>
	/// Tape session row for the media assurance report. Each DataMember property name is part of
	/// the contract, so renaming one breaks clients built against it.
	/// </summary>
	[DataContract]
	public class MediaAssuranceReportSession
	{
        [DataMember]
        public long BranchId { get; set; }

        [DataMember]
        public string BranchName { get; set; }

		/// <summary>
        /// Gets or sets node name
        /// </summary>
		[DataMember]
        public string NodeName { get; set; }

		/// <summary>
		/// Gets or sets Tape Name
		/// </summary> 
		[DataMember]
		public string TapeName { get; set; }

		/// <summary>
		/// Gets or sets Tape RandomId 
		/// </summary>
		[DataMember]
		public ushort TapeRandomId { get; set; }

		/// <summary>
        /// Gets or sets Tape SequenceNumber
        /// </summary>
		[DataMember]
		public int TapeSequenceNumber { get; set; }

		/// <summary>
		/// Gets or sets TapeSerialNumber
		/// </summary>
		[DataMember]
		public string TapeSerialNumber { get; set; }

		/// <summary>
		/// Gets or sets Tape Session ScanStatus
		/// </summary>
		[DataMember]
		public SessionScanStatus ScanStatus { get; set; }

		/// <summary>
        /// Gets or sets Tape ScanMethod
        /// </summary>
		[DataMember]
		public SessionScanMethod ScanMethod { get; set; }

		/// <summary>
        /// Gets or sets Tape ScanTime
        /// </summary>
		[DataMember]
		public DateTime ScanTime { get; set; }

        /// <summary>
        /// Gets or sets Tape Session Number
        /// </summary>
        [DataMember]
        public int SessionNumber { get; set; }

        /// <summary>
        /// Gets or sets Tape Source Path
        /// </summary>
        [DataMember]
        public string SourcePath { get; set; }

        /// <summary>
        /// Gets or sets Tape StartTime
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets Tape Endtime
        /// </summary>
        [DataMember]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// gets or sets Total Files
        /// </summary>
        [DataMember]
        public int TotalFiles { get; set; }

        /// <summary>
        /// Gets or sets Total KB
        /// </summary>
        [DataMember]
        public long TotalKB { get; set; }

        /// <summary>
        /// Gets or sets The Backup Method
        /// </summary>
        [DataMember]
        public BackupMethod BackupMethod { get; set; }

	}
}
