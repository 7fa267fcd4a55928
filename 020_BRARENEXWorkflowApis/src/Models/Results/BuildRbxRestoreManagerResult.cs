namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class BuildRbxRestoreManagerResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.KeyValues KeyValues { get; set; }
        public object Resume { get; set; }
    }
}
