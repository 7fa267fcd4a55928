using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.DomainRegistrants
{
    /// <summary>
    /// Whether the registrar hides its domains' owners from WHOIS, and what that costs a year.
    /// </summary>
    public partial class DomainRegistrantPrivacyDto
    {
        [Range(1, int.MaxValue)]
        public int RegistrantId { get; set; }
        public bool PrivacyEnabled { get; set; }
        public decimal Price { get; set; }
    }
}
