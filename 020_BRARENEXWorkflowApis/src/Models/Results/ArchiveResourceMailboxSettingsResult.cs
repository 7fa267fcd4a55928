/*
 * Holds the archive settings of a mailbox: status and details text, an auto-expanding flag, and
 * the archive quota and warning quota as integers.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ArchiveResourceMailboxSettingsResult
    {
        public string ArchiveStatus { get; set; }
        public bool AutoExpandingArchive { get; set; }
        public string ArchiveMailboxDetails { get; set; }
        public int ArchiveQuota { get; set; }
        public int ArchiveWarningQuota { get; set; }
    }
}
