namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class OperationResult
    {
        public OperationResult(bool arg0, object arg1) { }
    }
}
