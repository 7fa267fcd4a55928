/*
 * Holds a single flag that says whether the user can manage the organization.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExchangeUserPermissionsResult
    {
        public bool CanManageOrganization { get; set; }
    }
}
