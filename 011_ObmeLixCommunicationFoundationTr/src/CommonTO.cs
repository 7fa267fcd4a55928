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
    }
}
