/*
 * Adds the id of the mailbox whose properties are meant.
 */
namespace BRARENEX.Web.Models.Exchange
{
    public partial class ResourceMailboxPropertiesDto
    {
        public int MailboxId { get; set; }
    }
}
