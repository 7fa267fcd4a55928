namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePublicFolderForwardingDto
    {
        public int ForwardingAddressId { get; set; }
        public object DeliverToMailboxAndForward { get; set; }
    }
}
