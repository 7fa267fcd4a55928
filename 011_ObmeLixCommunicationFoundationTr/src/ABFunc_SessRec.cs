/*
 * Holds one session record as signed integers, mostly Int64, for data contract serialization.
 * Several names match members of ABFunc_VersionDataExW, but most of those are unsigned there
 * (SesFlags, QFABlockNum, SrcHostID and SrcPathID are UInt64), so copying between the two needs
 * explicit casts.
 */
using System;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class ABFunc_SessRec
    {
        [System.Runtime.Serialization.DataMember()]
        public Int64 id { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 jobid { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 tapeid { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int16 status { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int16 sestype { get; set; }

        /// <summary>
        /// sesnum_old is UInt16 (0 to 65535) while sesnum below is Int64. Both are serialized, and
        /// nothing here keeps them equal.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public UInt16 sesnum_old { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int16 sesmethod { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 sesflags { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 qfablocknum { get; set; }

        /// <summary>
        /// starttime and endtime are raw Int64 values, not DateTime, and no conversion happens in
        /// this class.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public Int64 starttime { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 endtime { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 totalkb { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 totalfiles { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 totalmissed { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 srchostid { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 srcpathid { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 ownerid { get; set; }

        /// <summary>
        /// streamnum is Int16 here, while ABFunc_VersionDataExW.StreamNum is a byte, so values
        /// above 255 do not fit there.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public Int16 streamnum { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int16 tapeseq_end { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int16 fsname_length { get; set; }

        /// <summary>
        /// reserved2 is serialized like any other member, so dropping it changes the contract.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public Int16 reserved2 { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int64 sesnum { get; set; }
    }
}
