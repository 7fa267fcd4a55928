/*
 * Maps kinds of list base to integer codes, where -1 means that no base type is given.
 */
namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// the type of list
    /// </summary>
    public enum ListBaseType : int
    {
        UnspecifiedBaseType = -1,
        GenericList = 0x00000000,
        DocumentLibrary = 0x00000001,
        Unused = 0x00000002,
        DiscussionBoard = 0x00000003,
        Survey = 0x00000004,
        Issue = 0x00000005
    }
}
