namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExchangeOnPremiseAdmin
    {
        public object GetStringValue() { throw new System.NotImplementedException(); }
    }
}
