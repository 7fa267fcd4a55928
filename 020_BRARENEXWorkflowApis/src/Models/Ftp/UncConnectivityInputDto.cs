namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    public partial class UncConnectivityInputDto
    {
        public object Password { get; set; }
    }
}
