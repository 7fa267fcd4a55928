/*
 * Filters queued operations by status text and asks for one page by its number and size.
 */
namespace BRARENEX.Workflow.Apis.Models.QueuedOperation
{
    public partial class QueuedOperationSearchDto
    {
        public string Status { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
