namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class AssignVmIpAddressesDto
    {
        public BRARENEX.Workflow.Apis.Models.Results.IpAddressIds IpAddressIds { get; set; }
    }
}
