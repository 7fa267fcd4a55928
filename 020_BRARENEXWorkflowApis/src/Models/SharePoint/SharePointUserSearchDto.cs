/*
 * A SharePoint user search: text to match, page and size, sort column, and whether to return
 * paging details and a total count.
 */
namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class SharePointUserSearchDto
    {
        public string SearchString { get; set; }
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public string SortColumn { get; set; }
        public bool GetPaging { get; set; }
        public int GetTotalCount { get; set; }
    }
}
