namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AllExchangeMailboxDatabasesResult
    {
        public object MailboxDbs { get; set; }
    }
}
