using ObmeLix.CommunicationFoundation.TransferObject;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Members carry EnumMember, so renaming one changes the serialized contract seen by the other
    /// side.
    /// </summary>
    [DataContract]
    public enum ABFunc_ManageStatus
    {
        [EnumMember]
        UnKnown = 0,

        [EnumMember]
        Managed = 1,

        [EnumMember]
        UnManaged = 2,  

        [EnumMember]
        ManagedByOtherServer = 3,

        // Other names the callers use: an alias has the value of the member it names.
        ABFMSNone = UnKnown,
    }

    /// <summary>
    /// Member names are serialized as written, spelling included; renaming them breaks peers.
    /// </summary>
    [DataContract]
    public enum ABFunc_ServerType
    {
        [EnumMember]
        UnKnown = 0,

        [EnumMember]
        GDB_PrimaryServer = 1,

        [EnumMember]
        Branch_Primary = 2,

        [EnumMember]
        Nornaml_Server = 3,

        [EnumMember]
        STANDALONE_Server = 4,  

        [EnumMember]
        PELLARA_Member = 5,

        // Other names the callers use: an alias has the value of the member it names.
        ED_SRV_PRIMARY = GDB_PrimaryServer,
        ED_SRV_MEMBER = PELLARA_Member,
        ED_SRV_STANDALONE = STANDALONE_Server,
    }
}
