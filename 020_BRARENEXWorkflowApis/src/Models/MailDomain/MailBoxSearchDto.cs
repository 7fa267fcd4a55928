namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailBoxSearchDto
    {
        public object Offset { get; set; }
        public object Limit { get; set; }
        public object SortField { get; set; }
    }
}
