namespace BRARENEX.Workflow.Apis.Models.CloudVirtualization
{
    public partial class CloudVirtualizationDetailDto
    {
    }
}
