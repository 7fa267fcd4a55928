namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class SnapShotDetailDto
    {
        public object VirtualMachineName { get; set; }
    }
}
