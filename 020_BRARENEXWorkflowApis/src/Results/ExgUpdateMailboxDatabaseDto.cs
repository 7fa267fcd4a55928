/*
 * Pairs a mailbox database's current name with its new name.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class ExgUpdateMailboxDatabaseDto
    {
        public string MailboxDatabaseName { get; set; }
        public string NewMailboxDatabaseName { get; set; }
    }
}
