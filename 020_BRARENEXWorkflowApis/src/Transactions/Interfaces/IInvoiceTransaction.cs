namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The users' invoices.
    /// </summary>
    public partial interface IInvoiceTransaction
    {
        /// <summary>How many of the user's invoices are paid, unpaid and overdue, and what is due.</summary>
        object GetUserInvoiceStats(int userId, int conditionalApiUserId);
    }
}
