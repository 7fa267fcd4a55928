namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePfMailboxDto
    {
        public object PfMailboxName { get; set; }
        public object PfParentFolder { get; set; }
    }
}
