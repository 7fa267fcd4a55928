namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IBillingServicesTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.BillingServicesForUserResult GetBillingServicesForUser(int userId, int userId2);
        /// <summary>Puts the users with overdue unpaid invoices in default, and the others out of it; the count in default.</summary>
        int RunBillingOperations();
    }
}
