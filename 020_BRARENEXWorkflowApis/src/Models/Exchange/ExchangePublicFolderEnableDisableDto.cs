namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePublicFolderEnableDisableDto
    {
        public object IsEnabled { get; set; }
    }
}
