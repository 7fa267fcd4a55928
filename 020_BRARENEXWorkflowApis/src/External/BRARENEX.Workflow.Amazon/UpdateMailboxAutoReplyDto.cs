namespace BRARENEX.Workflow.Amazon
{
    public partial class UpdateMailboxAutoReplyDto
    {
    }
}
