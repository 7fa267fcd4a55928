/*
 * Failure reasons, each pinned to an explicit numeric value from 0 to 3.
 */
namespace BranchCFG
{
    internal enum SyncErrorCode
    {
        CreateDirFailed = 0,
        CannotOverwriteExistingFile = 1,
        CannotFindBCPFile = 2,
        ExportTableFailed = 3,
    }
}
