namespace BRARENEX.Workflow.Apis.Models.CloudVirtualization
{
    public partial class TransferCloudVmDto
    {
        public object NewOwnerId { get; set; }
    }
}
