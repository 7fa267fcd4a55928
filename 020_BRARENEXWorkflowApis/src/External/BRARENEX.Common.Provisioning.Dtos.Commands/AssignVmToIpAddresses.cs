namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class AssignVmToIpAddresses
    {
        public BRARENEX.Workflow.Apis.Models.Results.IpAddressIds IpAddressIds { get; set; }
    }
}
