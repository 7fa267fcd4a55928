namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ProviderDto
    {
        public object EmailAddress { get; set; }
        public object ProviderType { get; set; }
    }
}
