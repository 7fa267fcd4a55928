/*
 * Lists the IP address ids of a virtual machine assignment.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class AssignVmToIpAddresses
    {
        public int[] IpAddressIds { get; set; }
    }
}
