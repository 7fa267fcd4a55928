/*
 * A mailbox database to add, given by name, on a named server, together with a user id.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class ExgAddMailboxDatabaseDto
    {
        public string MailboxDatabaseName { get; set; }
        public string ServerName { get; set; }
        public int DbUserId { get; set; }
    }
}
