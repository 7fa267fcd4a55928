namespace BRARENEX.Workflow.Amazon
{
    public partial class MailboxAsyncDto
    {
    }
}
