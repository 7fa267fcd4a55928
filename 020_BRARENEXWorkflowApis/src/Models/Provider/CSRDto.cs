using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    /// <summary>
    /// What a certificate signing request for a website names.
    /// </summary>
    public partial class CSRDto
    {
        [Required]
        public string CommonName { get; set; }
        public string Organization { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
    }
}
