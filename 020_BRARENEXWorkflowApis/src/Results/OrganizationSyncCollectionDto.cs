/*
 * Wraps a list of per-organization sync details, which starts null.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class OrganizationSyncCollectionDto
    {
        public System.Collections.Generic.List<OrganizationSyncDetailDto> Organizations { get; set; }
    }
}
