namespace BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions
{
    /// <summary>
    /// Codes of the refusals the services raise.
    /// </summary>
    public static class ExceptionCodes
    {
        public enum ExchangeDistributionListExceptionCodes
        {
            MaxReceiveSizeSholudBe0OrBetween2_1024 = 1001
        }
    }

    /// <summary>
    /// Texts of the refusals the services raise.
    /// </summary>
    public static class Error
    {
        public static class ExchangeDistributionList
        {
            public static class UpdateListSettings
            {
                public const string MaxReceiveSizeSholudBe0OrBetween2_1024 = "The maximum receive size must be 0 or between 2 and 1024 MB.";
                public const string MaxSendSizeSholudBe0OrBetween2_1024 = "The maximum send size must be 0 or between 2 and 1024 MB.";
            }
        }
    }
}
