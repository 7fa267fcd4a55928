namespace BRARENEX.Workflow.Apis.Results
{
    public partial class OrganizationSyncSearchDto
    {
        public object UserPermissionAccess { get; set; }
        public object CurntPage { get; set; }
        public object RecordsPerPage { get; set; }
    }
}
