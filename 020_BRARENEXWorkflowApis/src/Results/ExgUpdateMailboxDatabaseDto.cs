namespace BRARENEX.Workflow.Apis.Results
{
    public partial class ExgUpdateMailboxDatabaseDto
    {
    }
}
