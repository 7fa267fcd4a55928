/*
 * Internal uint access levels: Full 1, Change 2, Read 3.
 */
namespace ObmeLix.Agent.SPSO12
{
    internal enum SPSO12AccessType : uint
    {
        Full = 1,
        Change = 2,
        Read = 3,
    }
}
