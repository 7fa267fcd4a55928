namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    /// <summary>
    /// Whether an operation succeeded, with what it produced (or the reason it did not).
    /// </summary>
    public class OperationResult
    {
        public OperationResult(bool isSuccess, object item)
        {
            IsSuccess = isSuccess;
            Item = item;
        }

        public bool IsSuccess { get; }
        public object Item { get; }
    }
}
