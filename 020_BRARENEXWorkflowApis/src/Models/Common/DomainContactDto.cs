namespace BRARENEX.Workflow.Apis.Models.Common
{
    /// <summary>
    /// A contact of a registered domain (registrant, administrative or technical).
    /// </summary>
    public class DomainContactDto
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
    }
}
