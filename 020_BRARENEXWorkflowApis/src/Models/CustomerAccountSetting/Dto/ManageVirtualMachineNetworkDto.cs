/*
 * Wraps a single IP address kept as text, null until set.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageVirtualMachineNetworkDto
    {
        public string IPAddress { get; set; }
    }
}
