namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ProviderDto
    {
        public string EmailAddress { get; set; }
        public string ProviderType { get; set; }
    }
}
