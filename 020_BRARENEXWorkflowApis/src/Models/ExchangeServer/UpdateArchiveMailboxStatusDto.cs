/*
 * Holds a mailbox id and two flags for turning its archive on or off.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class UpdateArchiveMailboxStatusDto
    {
        public bool IsArchiveEnabled { get; set; }
        public int MailboxId { get; set; }
        public bool IsEnabled { get; set; }
    }
}
