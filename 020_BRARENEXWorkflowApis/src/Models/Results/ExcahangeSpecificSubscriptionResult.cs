namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExcahangeSpecificSubscriptionResult
    {
        public object ToList() { throw new System.NotImplementedException(); }
    }
}
