namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    public partial class UncConnectivityDto
    {
        public object RoleId { get; set; }
        public bool UseDefZpCoreCredentials { get; set; }
        public bool IsZpCore { get; set; }
        public object UserName { get; set; }
        public object Password { get; set; }
    }
}
