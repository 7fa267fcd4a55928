/*
 * Holds the paging state of a list: current page, page size, sort column and the count of all
 * items; the Skype user list and search inherit it.
 */
namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class PagingDto
    {
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public string SortColumn { get; set; }
        public int TotalCount { get; set; }
    }
}
