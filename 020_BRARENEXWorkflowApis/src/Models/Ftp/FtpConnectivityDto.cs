namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    public partial class FtpConnectivityDto
    {
        public object RoleId { get; set; }
        public object Password { get; set; }
    }
}
