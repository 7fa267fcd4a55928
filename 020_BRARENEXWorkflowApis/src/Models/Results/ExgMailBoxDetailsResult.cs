/*
 * Gives the details of a mailbox: its id, organization id, type id, primary SMTP address and
 * friendly name, and a flag that marks a migration mailbox.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExgMailBoxDetailsResult
    {
        public int MailboxTypeId { get; set; }
        public string MailboxPrimarySmtpAddress { get; set; }
        public string MailboxFriendlyName { get; set; }
        public bool IsHiveMailMigrationMailbox { get; set; }
        public int Id { get; set; }
        public int OrganizationId { get; set; }
    }
}
