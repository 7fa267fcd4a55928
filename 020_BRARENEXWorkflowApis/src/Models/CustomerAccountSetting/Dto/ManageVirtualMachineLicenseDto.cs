namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageVirtualMachineLicenseDto
    {
        public object License { get; set; }
    }
}
