/*
 * Access and paging inputs for listing mailbox databases: an access flag, a user id, the page size
 * and the current page.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class ExgMailboxDatabaseSearchDto
    {
        public bool HasAccess { get; set; }
        public int DbUserId { get; set; }
        public int RecordsPerPage { get; set; }
        public int CurntPage { get; set; }
    }
}
