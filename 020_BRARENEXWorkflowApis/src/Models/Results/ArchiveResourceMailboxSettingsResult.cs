namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ArchiveResourceMailboxSettingsResult
    {
        public int ArchiveStatus { get; set; }
        public bool AutoExpandingArchive { get; set; }
        public string ArchiveMailboxDetails { get; set; }
    }
}
