namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AddonProxyPaths
    {
        public object RoundcubeMailHostEndPoint { get; set; }
        public object CpanelHostEndPoint { get; set; }
    }
}
