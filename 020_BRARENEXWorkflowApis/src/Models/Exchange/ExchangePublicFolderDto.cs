namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePublicFolderDto
    {
        public object ResponseType { get; set; }
    }
}
