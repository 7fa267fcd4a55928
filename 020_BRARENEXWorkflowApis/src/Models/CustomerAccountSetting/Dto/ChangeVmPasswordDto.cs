namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ChangeVmPasswordDto
    {
        public object Password { get; set; }
    }
}
