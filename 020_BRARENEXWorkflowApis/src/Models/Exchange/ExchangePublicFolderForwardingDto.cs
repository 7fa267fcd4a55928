/*
 * A forwarding address id and a DeliverToMailboxAndForward flag, which is false by default.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePublicFolderForwardingDto
    {
        public int ForwardingAddressId { get; set; }
        public bool DeliverToMailboxAndForward { get; set; }
    }
}
