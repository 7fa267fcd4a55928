/*
 * Pages and sorts a mailbox list by offset, limit and sort field.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailBoxSearchDto
    {
        public int Offset { get; set; }
        public int Limit { get; set; }
        public string SortField { get; set; }
    }
}
