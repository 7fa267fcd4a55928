using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Common
{
    /// <summary>
    /// A domain registered elsewhere that the panel is to keep (legacy).
    /// </summary>
    public partial class AddRegisteredDomainDto
    {
        [Required]
        public string DomainName { get; set; }
        /// <summary>yyyy-MM-dd</summary>
        public string DateExpires { get; set; }
    }

    /// <summary>
    /// Whether a domain name can be registered.
    /// </summary>
    public class DomainAvailabilityDto
    {
        public string DomainName { get; set; }
        public bool Available { get; set; }
    }
}
