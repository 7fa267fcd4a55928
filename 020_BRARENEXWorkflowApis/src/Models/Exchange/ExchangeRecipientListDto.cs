/*
 * A list of ids with one recipient's UPN and id. The list starts null.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeRecipientListDto
    {
        public System.Collections.Generic.List<int> IdList { get; set; }
        public string RecipientUpn { get; set; }
        public int RecipientId { get; set; }
    }
}
