namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    public partial class UncConnectivityDto
    {
        public BRARENEX.Workflow.Apis.Models.IO.VirtualizationServerRole RoleId { get; set; }
        public bool UseDefZpCoreCredentials { get; set; }
        public bool IsZpCore { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
