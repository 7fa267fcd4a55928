/*
 * Paging request with a page number, records per page, and a pagination model typed as object.
 */
namespace BRARENEX.Workflow.Apis.Models.Queues
{
    public partial class RepositorySearchDto
    {
        public object PaginationModel { get; set; }
        public int PageNumber { get; set; }
        public int RecordsPerPage { get; set; }
    }
}
