namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageVirtualMachineNetworkDto
    {
        public object IPAddress { get; set; }
    }
}
