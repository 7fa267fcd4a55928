/*
 * Filters plans by display name and owner, with the asking and conditional API user ids.
 */
namespace BRARENEX.Workflow.Apis.Models.Plan
{
    public partial class PlanSearchDto
    {
        public int ApiUserId { get; set; }
        public int ConditionalApiUserId { get; set; }
        public int OwnerId { get; set; }
        public string DisplayName { get; set; }
    }
}
