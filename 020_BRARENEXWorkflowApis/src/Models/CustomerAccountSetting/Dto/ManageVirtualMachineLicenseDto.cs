/*
 * Wraps a single license string, which is null until set.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageVirtualMachineLicenseDto
    {
        public string License { get; set; }
    }
}
