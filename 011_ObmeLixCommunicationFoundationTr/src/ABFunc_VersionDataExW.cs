/*
 * Flattens one version entry into a single data contract object made of four strings and, apart
 * from them, integers that are almost all unsigned; SesNum and SubSessNum are the only signed
 * ones. No member sets Order, so under DataContractSerializer the members are written
 * alphabetically rather than in declaration order. Similarly named values in ABFunc_DetailRec and
 * ABFunc_SessRec differ from these in width or sign, so copies between them need explicit casts.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract()]
    public class ABFunc_VersionDataExW
    {
        [DataMember()]
        public String TapeName
        {
            get;
            set;
        }

        [DataMember()]
        public UInt16 RandomID
        {
            get;
            set;
        }

        [DataMember()]
        public UInt16 SeqNum
        {
            get;
            set;
        }

        [DataMember()]
        public String Location
        {
            get;
            set;
        }

        /// <summary>
        /// StartTime is a raw UInt64, not a DateTime, and no conversion is done here.
        /// </summary>
        [DataMember()]
        public UInt64 StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// SesNum_Old is UInt16 (0 to 65535) and SesNum further down is Int64. Both are sent, and
        /// nothing links them.
        /// </summary>
        [DataMember()]
        public UInt16 SesNum_Old
        {
            get;
            set;
        }

        [DataMember()]
        public UInt16 SesMethod
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 SesFlags
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 SrcHostID
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 SrcPathID
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 QFABlockNum
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 TotalKBytes
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 TotalFiles
        {
            get;
            set;
        }

        /// <summary>
        /// DataType and SesType are bytes, so only 0 to 255 fit. An Int16 such as
        /// ABFunc_SessRec.sestype keeps only its low byte on an unchecked cast: for example, 300
        /// becomes 44.
        /// </summary>
        [DataMember()]
        public byte DataType
        {
            get;
            set;
        }

        [DataMember()]
        public byte SesType
        {
            get;
            set;
        }

        /// <summary>
        /// versiondata_pad is a real data member, so it is serialized and counts as part of the
        /// contract.
        /// </summary>
        [DataMember()]
        public UInt16 versiondata_pad
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 SessionID
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 PathID
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 LongNameID
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 ShortNameID
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 FileDate
        {
            get;
            set;
        }

        /// <summary>
        /// FileSizeHigh and FileSize are separate UInt64 members, and this class does not combine
        /// them.
        /// </summary>
        [DataMember()]
        public UInt64 FileSizeHigh
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 FileSize
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 QFAChunkNum
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 QFAChunkOffset
        {
            get;
            set;
        }

        /// <summary>
        /// recordPos and versiondataFlag keep their lower-case first letter on the wire, because
        /// the member name is the default data member name.
        /// </summary>
        [DataMember()]
        public UInt64 recordPos
        {
            get;
            set;
        }

        [DataMember()]
        public UInt64 versiondataFlag
        {
            get;
            set;
        }

        [DataMember()]
        public byte StreamNum
        {
            get;
            set;
        }

        [DataMember()]
        public byte SesStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Reserved2 and Reserved are strings that stay null unless set. A null string is still
        /// written, as a nil element.
        /// </summary>
        [DataMember()]
        public String Reserved2
        {
            get;
            set;
        }

        [DataMember()]
        public Int64 SesNum
        {
            get;
            set;
        }

        [DataMember()]
        public Int64 SubSessNum
        {
            get;
            set;
        }

        [DataMember()]
        public String Reserved
        {
            get;
            set;
        }
    }
}
