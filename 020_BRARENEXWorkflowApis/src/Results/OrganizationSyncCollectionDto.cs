namespace BRARENEX.Workflow.Apis.Results
{
    public partial class OrganizationSyncCollectionDto
    {
        public object Organizations { get; set; }
    }
}
