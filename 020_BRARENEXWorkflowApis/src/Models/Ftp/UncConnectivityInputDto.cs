namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    public partial class UncConnectivityInputDto
    {
        public string Password { get; set; }
    }
}
