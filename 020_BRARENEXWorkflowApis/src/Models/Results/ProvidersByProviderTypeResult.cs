namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ProvidersByProviderTypeResult
    {
        public object First() { throw new System.NotImplementedException(); }
    }
}
