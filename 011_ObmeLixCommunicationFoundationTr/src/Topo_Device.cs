/*
 * Describes one device as public fields, each marked DataMember, so the field names are the wire
 * names as written, mixed casing included. Counts and arrays are separate members:
 * usNoReservedDrives and usNoUnReservedDrives sit beside usReservedDrives and usUnReservedDrives,
 * and nothing here keeps a count equal to its array length.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
	public class Topo_Device
	{
        [DataMember]
		public string ProductName;
        [DataMember]
		public UInt32 blockSize;
        /// <summary>
        /// Array members stay null until assigned, and null is serialized differently from an empty
        /// array.
        /// </summary>
        [DataMember]
		public UInt32[] bMagazineMounted;
        /// <summary>
        /// cartridgeType is a single Char, not a string.
        /// </summary>
        [DataMember]
		public Char cartridgeType;
        [DataMember]
		public UInt32 compliance;
        [DataMember]
		public UInt16 device;
        [DataMember]
		public UInt32 deviceType;
        [DataMember]
		public string firmware;
        [DataMember]
		public UInt16 formatCode;
        [DataMember]
		public string groupName;
        [DataMember]
		public UInt16 hostBoardNo;
        [DataMember]
		public Int16 lun;
        [DataMember]
		public string productID;
        [DataMember]
		public UInt32 readShots;
        [DataMember]
		public Int16 scsiBusNo;
        [DataMember]
		public Int16 scsiID;
        [DataMember]
		public UInt32 tapeFlags;
        [DataMember]
		public UInt32 ulCapFlags;
        [DataMember]
		public UInt16 usNoOfDrives;
        [DataMember]
		public UInt16 usNoOfIeElement;
        [DataMember]
		public UInt16 usNoOfMagazines;
        [DataMember]
		public UInt16 usNoOfSlots;
        [DataMember]
		public UInt16 usNoReservedDrives;
        [DataMember]
		public UInt16 usNoUnReservedDrives;
        [DataMember]
		public UInt16[] usReservedDrives;
        [DataMember]
		public UInt16[] usUnReservedDrives;
        [DataMember]
		public string vendorID;
        [DataMember]
		public UInt32 writeShots;
        [DataMember]
        public string serialno;
	}
}
