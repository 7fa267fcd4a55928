/*
 * Filters a workflow search by queue type, workflow type, phone number, and one display number or
 * a set of them. It also takes an optional page number and page size.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeWorkflowSearchDto
    {
        public string QueueType { get; set; }
        public string WorkflowType { get; set; }
        public int DisplayNumber { get; set; }
        public object PaginationModel { get; set; }
        public int? PageNumber { get; set; }
        public int? RecordsPerPage { get; set; }
        public string PhoneNumber { get; set; }
        public int[] DisplayNumbersIds { get; set; }
    }
}
