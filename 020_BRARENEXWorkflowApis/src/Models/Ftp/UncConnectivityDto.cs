using System.ComponentModel.DataAnnotations;
using BRARENEX.Workflow.Apis.Models.IO;

namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    /// <summary>
    /// A shared folder (UNC path) to try to connect to, and the credentials to connect with: the
    /// server's default ones when UseDefZpCoreCredentials is set.
    /// </summary>
    public class UncConnectivityDto
    {
        [Required]
        public string UncPath { get; set; }
        public VirtualizationServerRole RoleId { get; set; }
        public bool UseDefZpCoreCredentials { get; set; }
        public bool IsZpCore { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
