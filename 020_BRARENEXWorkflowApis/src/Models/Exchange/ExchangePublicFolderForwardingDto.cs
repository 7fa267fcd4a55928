namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePublicFolderForwardingDto
    {
        public object ForwardingAddressId { get; set; }
        public object DeliverToMailboxAndForward { get; set; }
    }
}
