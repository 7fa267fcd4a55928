namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeWorkflowSearchDto
    {
        public object QueueType { get; set; }
        public object WorkflowType { get; set; }
        public object DisplayNumber { get; set; }
        public object PaginationModel { get; set; }
        public int PageNumber { get; set; }
        public int RecordsPerPage { get; set; }
        public string PhoneNumber { get; set; }
        public object DisplayNumbersIds { get; set; }
    }
}
