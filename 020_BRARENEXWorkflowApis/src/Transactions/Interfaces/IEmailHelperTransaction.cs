/*
 * Sends mail to one user, covering login details for a new account and the steps of password
 * retrieval; each call returns a bool.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IEmailHelperTransaction
    {
        bool SendUserLoginDetailsToNewlyCreatedUser(BRARENEX.Workflow.Apis.Models.Results.Record record);
        /// <summary>
        /// Carries the confirmation hash together with its expiry date.
        /// </summary>
        bool SendPasswordRetrievalUrlToOneUser(int userId, string firstName, string email, string confirmationHash, System.DateTime confirmationHashExpireDate);
        bool SendConfirmationPasswordRetrievalToOneUser(int userId, string firstName, string email, string resetPassword);
        bool SendPasswordRetrievalWithPasswordToOneUser(int userId, string firstName, string email, BRARENEX.Workflow.Apis.Models.Results.Record record);
    }
}
