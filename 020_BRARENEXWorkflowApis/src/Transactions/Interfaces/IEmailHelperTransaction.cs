namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IEmailHelperTransaction
    {
        bool SendUserLoginDetailsToNewlyCreatedUser(object record);
        bool SendPasswordRetrievalUrlToOneUser(object userId, object firstName, object email, object confirmationHash, object confirmationHashExpireDate);
        object SendConfirmationPasswordRetrievalToOneUser(object userId, object firstName, object email, object resetPassword);
        object SendPasswordRetrievalWithPasswordToOneUser(object userId, object firstName, object email, object record);
    }
}
