/*
 * Filters by user id, recipient address and email type, with paging. Page starts at 1, while
 * PageSize defaults to 0.
 */
namespace BRARENEX.Workflow.Apis.Models.Emails
{
    public partial class EmailsSearchDto
    {
        public int ByUserId { get; set; }
        public string ToAddress { get; set; }
        public string EmailType { get; set; }
        public int Page { get; set; } = 1;
        public int PageSize { get; set; }
    }
}
