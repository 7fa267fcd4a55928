namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class OperationNames
    {
        public object OrganizationProvisioning { get; set; }
        public object EditExchangeJournalRule { get; set; }
        public object DeleteExchangeJournalRule { get; set; }
        public object EnableDisableExchangeJournalRule { get; set; }
    }
}
