namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class FetchMachinePasswordDto
    {
        public object newGuestPassword { get; set; }
    }
}
