/*
 * Request and reply shapes for the FTP endpoints: a user account, one user's read and write rights
 * on a folder, a yes-or-no result with text, and a list of site names. Both requests carry
 * FtpServerType to say which server kind handles them.
 */
namespace BRARENEX.Common.Provisioning.Dtos.FtpServer
{
    public class FtpUserPDto
    {
        public string FtpServerType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string HomeDirectory { get; set; }
        public bool Enabled { get; set; }
    }

    public class FolderSecurityPDto
    {
        public string FtpServerType { get; set; }
        public string UserName { get; set; }
        public string FolderPath { get; set; }
        public bool CanRead { get; set; }
        public bool CanWrite { get; set; }
    }

    /// <summary>
    /// Result is the answer (user exists, change done); Message carries text such as the version.
    /// </summary>
    public class FtpResultPDto
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }

    public class FtpSitesPDto
    {
        public string[] Sites { get; set; }
    }
}
