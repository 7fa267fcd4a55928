/*
 * Holds an organization's subscription id plus the GallaLorUserName and GallaLorUserPass strings.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class OrganizationByIdResult
    {
        public string GallaLorUserName { get; set; }
        public string GallaLorUserPass { get; set; }
        public int SubscriptionId { get; set; }
    }
}
