namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    public static partial class Resources
    {
        public static BRARENEX.Workflow.Apis.Models.Results.ExchangeServer ExchangeServer { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.ExchangeMailbox ExchangeMailbox { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.ErrorMessagesData ErrorMessages { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.MessagesData Messages { get; set; }
    }
}
