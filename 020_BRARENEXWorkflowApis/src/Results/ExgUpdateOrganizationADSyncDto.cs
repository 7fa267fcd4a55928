/*
 * Carries one organization id, the only input of this sync update.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class ExgUpdateOrganizationADSyncDto
    {
        public int OrganizationId { get; set; }
    }
}
