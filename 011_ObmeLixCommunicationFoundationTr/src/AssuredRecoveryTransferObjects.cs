/*
 * Declares three data contracts that carry backup records between processes: a per-object message
 * record, a string paired with a flag word, and a tape record with identity, error and usage
 * counters. None of them has behaviour. Every public property is a [DataMember], so each value set
 * before serialization crosses the wire, and a member the sender leaves out deserializes to its
 * type's default. No Order is given, so DataContractSerializer writes members alphabetically:
 * reordering the declarations here leaves the wire layout unchanged, but renaming any property
 * changes it.
 */
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Per-object record keyed by sessid; each integer is carried as received, and nothing here
    /// checks ranges or relations between members.
    /// </summary>
    [DataContract]
    public class ABFunc_MsgRecW
    {
        [DataMember]
        public int sessid { get; set; }
        [DataMember]
        public int qfachunknum { get; set; }

        [DataMember]
        public int qfachunkoffset { get; set; }

        [DataMember]
        public int objtype { get; set; }
        [DataMember]
        public int objdate { get; set; }
        [DataMember]
        public int objflags { get; set; }
        /// <summary>
        /// lobjsize and hobjsize are separate int members that this class never combines, so any
        /// joining of the pair into one value happens in the code that reads it; the same holds for
        /// the selfid, parentid and body pairs below.
        /// </summary>
        [DataMember]
        public int lobjsize { get; set; }
        [DataMember]
        public int hobjsize { get; set; }
        /// <summary>
        /// objname and objinfo stay null unless the sender sets them, so readers must handle null
        /// as well as empty text.
        /// </summary>
        [DataMember]
        public string objname { get; set; }
        [DataMember]
        public string objinfo { get; set; }
        [DataMember]
        public int lobjselfid { get; set; }
        [DataMember]
        public int hobjselfid { get; set; }
        [DataMember]
        public int lobjparentid { get; set; }
        [DataMember]
        public int hobjparentid { get; set; }
        [DataMember]
        public int lobjbody { get; set; }
        [DataMember]
        public int hobjbody { get; set; }
        [DataMember]
        public int objaux { get; set; }
        [DataMember]
        public int reserved { get; set; }
        /// <summary>
        /// cp_flag is uint here but ulong in ABFunc_StringAndFlag, so code that copies the flag
        /// from that type into this one must narrow it explicitly.
        /// </summary>
        [DataMember]
        public uint cp_flag { get; set; }
    }

    [DataContract]
    public class ABFunc_StringAndFlag
    {
        [DataMember]
        public string strValue { get; set; }
        [DataMember]
        public ulong cp_flag { get; set; }
    }

    /// <summary>
    /// Tape record whose ttl- and cur-prefixed counters are independent longs; nothing here derives
    /// one from the other or resets either.
    /// </summary>
    [DataContract]
    public class ABFunc_TapeRecW
    {
        [DataMember]
        public long id { get; set; }
        [DataMember]
        public string tapename { get; set; }
        /// <summary>
        /// randomid and the other short members hold only -32768 to 32767, so a larger value from
        /// the sender cannot be represented in this contract.
        /// </summary>
        [DataMember]
        public short randomid { get; set; }
        [DataMember]
        public short seqnum { get; set; }
        [DataMember]
        public short tapetype { get; set; }
        [DataMember]
        public short formatcode { get; set; }
        [DataMember]
        public short mediacode { get; set; }
        [DataMember]
        public short densitycode { get; set; }
        [DataMember]
        public long firstformat { get; set; }
        [DataMember]
        public long lastformat { get; set; }
        [DataMember]
        public long expiredate { get; set; }
        [DataMember]
        public long destroyed { get; set; }
        [DataMember]
        public short ttlraidtapes { get; set; }
        [DataMember]
        public short curraidtapes { get; set; }
        [DataMember]
        public long blocksize { get; set; }
        [DataMember]
        public long overwritepass { get; set; }
        [DataMember]
        public long udepass { get; set; }
        [DataMember]
        public long curmediaerr { get; set; }
        [DataMember]
        public long curswerr { get; set; }
        [DataMember]
        public long cursrerr { get; set; }
        [DataMember]
        public long curusagetime { get; set; }
        [DataMember]
        public long curkbwritten { get; set; }
        [DataMember]
        public long ttlwritepass { get; set; }
        [DataMember]
        public long ttlreadpass { get; set; }
        [DataMember]
        public long ttlmediaerr { get; set; }
        [DataMember]
        public long ttlswerr { get; set; }
        [DataMember]
        public long ttlsrerr { get; set; }
        [DataMember]
        public long ttlusagetime { get; set; }
        [DataMember]
        public long ttlkbwritten { get; set; }
        [DataMember]
        public string poolname { get; set; }
        [DataMember]
        public string serialnum { get; set; }
        [DataMember]
        public short tapestatus { get; set; }
        [DataMember]
        public short poolsetstatus { get; set; }
        [DataMember]
        public short backuptype { get; set; }
        [DataMember]
        public long lastwrite { get; set; }
        [DataMember]
        public long lastread { get; set; }
        [DataMember]
        public short locatstatus { get; set; }
        [DataMember]
        public long locatsentdate { get; set; }
        [DataMember]
        public long locatid { get; set; }
        [DataMember]
        public long MBOsavesetno { get; set; }
        [DataMember]
        public long tapeflag { get; set; }
    }
}
