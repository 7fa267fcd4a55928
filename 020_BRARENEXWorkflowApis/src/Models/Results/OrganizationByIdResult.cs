namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class OrganizationByIdResult
    {
        public object GallaLorUserName { get; set; }
        public object GallaLorUserPass { get; set; }
        public object SubscriptionId { get; set; }
    }
}
