using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.DomainTLDs
{
    /// <summary>
    /// A top-level domain the panel registers domains under, with its yearly prices.
    /// </summary>
    public partial class DomainTLDDto
    {
        public int Id { get; set; }
        /// <summary>Without the dot ("com").</summary>
        [Required]
        public string TLDName { get; set; }
        public decimal RegistrationPrice { get; set; }
        public decimal RenewalPrice { get; set; }
        public decimal TransferPrice { get; set; }
        public bool IsEnabled { get; set; } = true;
    }
}
