namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    /// <summary>
    /// A stored mail contact as its lookup by id gives it (the organization as stored text).
    /// </summary>
    public class ExchangeMailContactDetailsDto
    {
        public int MailContactId { get; set; }
        public string DisplayName { get; set; }
        public string ExternalEmailAddress { get; set; }
        public string OrganizationId { get; set; }
    }
}
