namespace BRARENEX.Workflow.Apis.Results
{
    public partial class ExgUpdateOrganizationADSyncDto
    {
        public int OrganizationId { get; set; }
        public string MailboxDatabaseName { get; set; }
        public bool IsADSyncEnabled { get; set; }
        public bool IsResourceSyncEnabled { get; set; }
    }
}
