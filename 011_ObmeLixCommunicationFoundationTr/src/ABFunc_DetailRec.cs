/*
 * Holds one detail record as fixed-width signed integers for data contract serialization. It
 * travels inside ABFunc_DetailExtRecEXW.DetailRec, which adds the string fields next to these
 * numbers.
 */
using System;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class ABFunc_DetailRec
    {
        /// <summary>
        /// Each property name is its wire name, so renaming one breaks peers that still send or
        /// expect the old name.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public Int32 sesid { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 pathid { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 filedate { get; set; }

        /// <summary>
        /// lsize and hsize are independent Int32 members, and nothing in this class combines them.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public Int32 lsize { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 hsize { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 qfachunknum { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 qfachunkoffset { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 shortnameid { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 longnameid { get; set; }

        /// <summary>
        /// datatype and namesp are Int16, so they accept only -32768 to 32767, unlike the Int32
        /// members around them.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public Int16 datatype { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int16 namesp { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 fileattr { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 streamnum { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public Int32 detailflag { get; set; }
    }
}
