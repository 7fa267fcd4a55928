/*
 * Holds only a virtual machine name as text, null until set.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class SnapShotDetailDto
    {
        public string VirtualMachineName { get; set; }
    }
}
