/*
 * One organization's id and name, with two flags saying whether its resources and its directory
 * are synced.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class OrganizationSyncDetailDto
    {
        public int OrganizationId { get; set; }
        public string OrganizationName { get; set; }
        public bool ResourcesSynced { get; set; }
        public bool ADSynced { get; set; }
    }
}
