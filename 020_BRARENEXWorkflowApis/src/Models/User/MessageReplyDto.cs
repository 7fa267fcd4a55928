/*
 * A reply to an existing message, naming that message's id and the sender and receiver ids.
 */
namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class MessageReplyDto
    {
        public string Summary { get; set; }
        public string Message { get; set; }
        public int MessageId { get; set; }
        public int ReceiverId { get; set; }
        public int SenderId { get; set; }
    }
}
