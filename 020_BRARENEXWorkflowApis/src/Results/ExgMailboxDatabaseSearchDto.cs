namespace BRARENEX.Workflow.Apis.Results
{
    public partial class ExgMailboxDatabaseSearchDto
    {
        public object HasAccess { get; set; }
        public int DbUserId { get; set; }
        public object RecordsPerPage { get; set; }
        public object CurntPage { get; set; }
    }
}
