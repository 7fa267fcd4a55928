/*
 * Carries a new FTP user password; [Required] rejects null or empty.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.FtpUser
{
    public partial class UpdateFtpUserPasswordDto
    {
        [Required]
        public string Password { get; set; }
    }
}
