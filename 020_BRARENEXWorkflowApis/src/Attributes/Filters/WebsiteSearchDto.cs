/*
 * Carries a website search request: its filter, a sort expression and an optional cap on results.
 */
namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    public partial class WebsiteSearchDto
    {
        public BRARENEX.Workflow.Apis.Models.Sites.WebsiteSearchFilterDto Filter { get; set; }
        public string SortExpression { get; set; }
        public int? MaxResults { get; set; }
    }
}
