/*
 * Holds only a creation date, which is DateTime.MinValue until set.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageVirtualMachineDataStoreDto
    {
        public System.DateTime CreationDate { get; set; }
    }
}
