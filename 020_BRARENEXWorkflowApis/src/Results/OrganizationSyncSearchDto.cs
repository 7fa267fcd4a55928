/*
 * Paging inputs for listing organization sync details, plus a permission-access flag.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class OrganizationSyncSearchDto
    {
        public bool UserPermissionAccess { get; set; }
        public int CurntPage { get; set; }
        public int RecordsPerPage { get; set; }
    }
}
