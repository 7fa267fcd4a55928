/*
 * Filters for listing tickets by status and category, with paging.
 */
namespace BRARENEX.Workflow.Apis.Models.Ticket
{
    public partial class TicketSearchDto
    {
        public string Status { get; set; }
        public int CategoryId { get; set; }
        /// <summary>
        /// Page defaults to 1 when a request leaves it out, while PageSize has no default and stays
        /// 0.
        /// </summary>
        public int Page { get; set; } = 1;
        public int PageSize { get; set; }
    }
}
