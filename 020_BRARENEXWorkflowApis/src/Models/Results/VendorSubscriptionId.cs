namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class VendorSubscriptionId
    {
        public bool Any() { throw new System.NotImplementedException(); }
    }
}
