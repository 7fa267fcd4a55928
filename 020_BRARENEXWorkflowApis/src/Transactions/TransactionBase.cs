namespace BRARENEX.Workflow.Apis.Transactions
{
    /// <summary>
    /// The base of the transactions the site holds itself (those the backend does not).
    /// </summary>
    public abstract class TransactionBase
    {
    }
}
