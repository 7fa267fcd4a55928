namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ArchiveResourceMailboxSettingsResult
    {
        public int ArchiveStatus { get; set; }
        public object AutoExpandingArchive { get; set; }
        public object ArchiveMailboxDetails { get; set; }
    }
}
