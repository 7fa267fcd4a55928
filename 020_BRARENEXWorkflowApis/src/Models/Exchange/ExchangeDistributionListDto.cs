/*
 * An id, a display name, a primary SMTP address and an organization id for one distribution list.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeDistributionListDto
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string PrimarySmtpAddress { get; set; }
        public int OrganizationId { get; set; }
    }
}
