/*
 * Holds the names of the mailbox databases to assign; the list starts null.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class AssignExgMailboxDatabasesDto
    {
        public System.Collections.Generic.List<string> MailboxDatabaseNames { get; set; }
    }
}
