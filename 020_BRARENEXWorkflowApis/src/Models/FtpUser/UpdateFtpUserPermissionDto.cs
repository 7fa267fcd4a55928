/*
 * Sets an FTP user's folder and whether it may write there.
 */
namespace BRARENEX.Workflow.Apis.Models.FtpUser
{
    public partial class UpdateFtpUserPermissionDto
    {
        public string Folder { get; set; }
        public bool CanWrite { get; set; }
    }
}
