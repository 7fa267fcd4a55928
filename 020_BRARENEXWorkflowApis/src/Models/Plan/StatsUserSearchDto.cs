/*
 * Filters the statistics user list to one owner, by id.
 */
namespace BRARENEX.Workflow.Apis.Models.Plan
{
    public partial class StatsUserSearchDto
    {
        public int OwnerId { get; set; }
    }
}
