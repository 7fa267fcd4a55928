namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExchangeOnPrimise
    {
        public object GetStringValue() { throw new System.NotImplementedException(); }
    }
}
