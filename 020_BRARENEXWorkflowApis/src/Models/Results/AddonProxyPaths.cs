namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AddonProxyPaths
    {
        public string RoundcubeMailHostEndPoint { get; set; }
        public string CpanelHostEndPoint { get; set; }
    }
}
