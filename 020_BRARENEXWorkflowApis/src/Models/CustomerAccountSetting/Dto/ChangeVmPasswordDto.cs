/*
 * Carries the new password for a virtual machine.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ChangeVmPasswordDto
    {
        public string Password { get; set; }
    }
}
