/*
 * Names the new owner a cloud machine is handed to.
 */
namespace BRARENEX.Workflow.Apis.Models.CloudVirtualization
{
    public partial class TransferCloudVmDto
    {
        public int NewOwnerId { get; set; }
    }
}
