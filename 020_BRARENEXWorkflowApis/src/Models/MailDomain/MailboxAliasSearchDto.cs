namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailboxAliasSearchDto
    {
        public object Offset { get; set; }
        public object Limit { get; set; }
        public object SortField { get; set; }
    }
}
