using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Common
{
    /// <summary>
    /// The new password of the domain's account at the registry.
    /// </summary>
    public partial class DomainChangePasswordDto
    {
        [Required]
        public string Password { get; set; }
    }
}
