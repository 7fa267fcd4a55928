/*
 * An organization id, the disclaimer text and an enabled flag. Required fails a null, empty or
 * whitespace text.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeMailDisclaimerDto
    {
        public int OrganizationId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string DisclaimerText { get; set; }
        public bool IsEnabled { get; set; }
    }
}
