namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class MessageReplyDto
    {
        public string Summary { get; set; }
        public string Message { get; set; }
        public object MessageId { get; set; }
        public object ReceiverId { get; set; }
        public int SenderId { get; set; }
    }
}
