namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    public partial class FtpConnectivityDto
    {
        public BRARENEX.Workflow.Apis.Models.IO.VirtualizationServerRole RoleId { get; set; }
        public string Password { get; set; }
    }
}
