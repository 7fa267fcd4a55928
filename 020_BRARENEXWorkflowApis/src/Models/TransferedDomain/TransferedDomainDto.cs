using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.TransferedDomain
{
    /// <summary>
    /// A domain being transferred to the panel's registrar, with its transfer (EPP) code.
    /// </summary>
    public partial class TransferedDomainDto
    {
        public int Id { get; set; }
        [Required]
        public string DomainName { get; set; }
        [Required]
        public string AuthCode { get; set; }
        public int OwnerId { get; set; }
        public string Status { get; set; }
    }
}
