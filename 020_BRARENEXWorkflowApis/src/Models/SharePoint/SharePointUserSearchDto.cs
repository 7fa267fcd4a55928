namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class SharePointUserSearchDto
    {
        public object SearchString { get; set; }
        public object CurrentPage { get; set; }
        public object PageSize { get; set; }
        public object SortColumn { get; set; }
        public object GetPaging { get; set; }
        public object GetTotalCount { get; set; }
    }
}
