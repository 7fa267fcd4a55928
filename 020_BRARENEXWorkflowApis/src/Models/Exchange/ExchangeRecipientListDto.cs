namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeRecipientListDto
    {
        public object IdList { get; set; }
        public object RecipientUpn { get; set; }
        public object RecipientId { get; set; }
    }
}
