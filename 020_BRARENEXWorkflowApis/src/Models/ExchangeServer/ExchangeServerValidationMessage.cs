/*
 * Constant refusal texts, each a sentence ending in a full stop. Because they are const, callers
 * get copies at compile time, so editing a text needs those callers rebuilt.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    /// <summary>
    /// Refusals of the Exchange recipient and public folder actions.
    /// </summary>
    public static class ExchangeServerValidationMessage
    {
        public const string PFRemoveWaringForDuplicateInstance = "Pf remove waring for duplicate instance.";
        public const string MaxRecipientEmailAddressesLimitReached = "Max recipient email addresses limit reached.";
        /// <summary>
        /// This text and the two after it all concern the primary address.
        /// </summary>
        public const string CouldNotRemovePrimaryAddress = "Could not remove primary address.";
        public const string EmailsAddressesCountMustBeGreaterThanPrimaryRecipientEmailAddressesCount = "Emails addresses count must be greater than primary recipient email addresses count.";
        public const string PrimaryEmailAddressBeInTheEmailAddressesDeleteList = "Primary email address be in the email addresses delete list.";
    }
}
