namespace BRARENEX.Workflow.Apis.Models.QueuedOperation
{
    public partial class QueuedOperationSearchDto
    {
    }
}
