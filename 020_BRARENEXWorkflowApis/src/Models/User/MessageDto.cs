/*
 * A message between two users, given by sender and receiver ids, with a summary, a body, a
 * free-text flag and status, its category history entry and its current level.
 */
namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class MessageDto
    {
        public int Id { get; set; }
        public string Summary { get; set; }
        public string Message { get; set; }
        public int SenderId { get; set; }
        public int ReceiverId { get; set; }
        public string Flag { get; set; }
        public int MessageCategoryHistoryId { get; set; }
        public string Status { get; set; }
        public int CurrentLevel { get; set; }
    }
}
