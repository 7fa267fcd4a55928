namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class ExgMailboxEnableDisableDto
    {
        public object ApiClientId { get; set; }
        public object ApplicationName { get; set; }
        public object ApiUserId { get; set; }
    }
}
