/*
 * Holds a list of mailbox databases, with a total count kept separately from the list's length.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AllExchangeMailboxDatabasesResult
    {
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Results.ExgAddMailboxDatabaseDto> MailboxDbs { get; set; }
        public int TotalCount { get; set; }
    }
}
