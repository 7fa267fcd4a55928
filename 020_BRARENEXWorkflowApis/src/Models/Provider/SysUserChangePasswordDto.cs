/*
 * Carries a password string that data-annotation validation requires to be present.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    public partial class SysUserChangePasswordDto
    {
        [Required]
        public string Password { get; set; }
    }
}
