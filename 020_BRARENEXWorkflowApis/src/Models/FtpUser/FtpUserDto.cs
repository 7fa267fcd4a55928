using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.FtpUser
{
    /// <summary>
    /// An FTP account of a website, its folder (under the site's root) and rights.
    /// </summary>
    public partial class FtpUserDto
    {
        public int Id { get; set; }
        [Required]
        public string DisplayName { get; set; }
        public string Password { get; set; }
        public string Folder { get; set; }
        public bool CanWrite { get; set; }
        public bool Enabled { get; set; } = true;
    }
}
