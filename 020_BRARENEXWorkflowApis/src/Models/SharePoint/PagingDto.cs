namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class PagingDto
    {
        public object CurrentPage { get; set; }
        public object PageSize { get; set; }
        public object SortColumn { get; set; }
        public object TotalCount { get; set; }
    }
}
