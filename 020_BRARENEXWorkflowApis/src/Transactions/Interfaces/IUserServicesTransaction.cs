namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IUserServicesTransaction
    {
        /// <summary>Disables the users in default; the count disabled.</summary>
        int DisableUsers();
        /// <summary>Deletes the users waiting for deletion (status "PendingDelete") with their billing profiles; the count deleted.</summary>
        int AdvancedDelete();
    }
}
