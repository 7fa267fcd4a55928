namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeRecipientListDto
    {
        public object IdList { get; set; }
        public string RecipientUpn { get; set; }
        public int RecipientId { get; set; }
    }
}
