using System.ComponentModel.DataAnnotations;
using BRARENEX.Workflow.Apis.Models.IO;

namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    /// <summary>
    /// An FTP server to try to sign in to.
    /// </summary>
    public class FtpConnectivityDto
    {
        [Required]
        public string Host { get; set; }
        public int Port { get; set; } = 21;
        public string UserName { get; set; }
        public string Password { get; set; }
        public VirtualizationServerRole RoleId { get; set; }
    }
}
