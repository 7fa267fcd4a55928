namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class BillingServicesForUserResult
    {
        public object CMPLimit { get; set; }
    }
}
