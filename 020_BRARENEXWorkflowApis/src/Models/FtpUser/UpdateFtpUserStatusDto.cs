/*
 * Turns an FTP user on or off through its one flag.
 */
namespace BRARENEX.Workflow.Apis.Models.FtpUser
{
    public partial class UpdateFtpUserStatusDto
    {
        public bool Enabled { get; set; }
    }
}
