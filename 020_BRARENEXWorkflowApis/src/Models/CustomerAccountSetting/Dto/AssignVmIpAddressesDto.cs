/*
 * Ids of the IP addresses to assign to a virtual machine.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class AssignVmIpAddressesDto
    {
        public int[] IpAddressIds { get; set; }
    }
}
