namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ConstantsData
    {
        public BRARENEX.Workflow.Apis.Models.Results.OperationNames OperationNames { get; set; }
    }
}
