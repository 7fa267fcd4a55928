/*
 * Links a message to a user, a category history entry and an API user, each by id.
 */
namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class LevelCategoryHistoryDto
    {
        public int MessageId { get; set; }
        public int UserId { get; set; }
        public int CategoryHistoryId { get; set; }
        public int ApiUserId { get; set; }
    }
}
