namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageVirtualMachineDataStoreDto
    {
        public object CreationDate { get; set; }
    }
}
