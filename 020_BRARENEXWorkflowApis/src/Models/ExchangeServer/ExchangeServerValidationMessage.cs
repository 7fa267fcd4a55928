namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public static partial class ExchangeServerValidationMessage
    {
        public static object PFRemoveWaringForDuplicateInstance { get; set; }
        public static object MaxRecipientEmailAddressesLimitReached { get; set; }
        public static object CouldNotRemovePrimaryAddress { get; set; }
        public static object EmailsAddressesCountMustBeGreaterThanPrimaryRecipientEmailAddressesCount { get; set; }
        public static object PrimaryEmailAddressBeInTheEmailAddressesDeleteList { get; set; }
    }
}
