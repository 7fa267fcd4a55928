/*
 * Declares enums for service identities, metadata value types, view scopes and view types, several
 * with explicit numbers that fix their stored values.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal enum IdentityType
    {
        LocalSystem = 0,

        LocalService = 1,

        NetworkService = 2,

        SpecificUser = 3
    }

    public enum MetaInfoValueType
    {
        Integer = 2,

        /// <summary>
        /// Time follows Integer as 3, and Boolean, FileSystemTime and IntegerVector follow
        /// StringVector as 5, 6 and 7, so the values run 1 to 10 without duplicates.
        /// </summary>
        Time,

        String = 1,

        StringVector = 4,

        Boolean,

        FileSystemTime, 
        
        IntegerVector, 
        
        LongText = 9, 
        
        Double = 8,

        Empty = 10,
    }

    public enum ViewScope
    {
        Default,
        Recursive,
        RecursiveAll,
        FilesOnly
    }

    public enum ViewType
    {
        Html = 0x00000001,

        Grid = 0x00000800,

        Recurrence = 0x00002001,

        Chart = 0x00020000,

        Calendar = 0x00080000,

        Gantt = 0x04000000
    }
}
