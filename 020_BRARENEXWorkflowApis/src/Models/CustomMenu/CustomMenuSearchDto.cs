/*
 * Paging by perPage and pageNo, with displayName and uri texts for custom menu searches.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomMenu
{
    public partial class CustomMenuSearchDto
    {
        public int perPage { get; set; }
        public int pageNo { get; set; }
        public string displayName { get; set; }
        public string uri { get; set; }
    }
}
