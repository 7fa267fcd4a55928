/*
 * Nullable Skip and Take for paging, with search text, a sort field and direction.
 */
namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    public partial class ControlServersSearchDto
    {
        public int? Skip { get; set; }
        public int? Take { get; set; }
        public string Search { get; set; }
        public string SortBy { get; set; }
        public bool SortDescending { get; set; }
    }
}
