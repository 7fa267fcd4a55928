namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IBillingServicesTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.BillingServicesForUserResult GetBillingServicesForUser(int userId, int userId2);
    }
}
