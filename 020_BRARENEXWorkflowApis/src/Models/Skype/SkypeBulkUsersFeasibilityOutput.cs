namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeBulkUsersFeasibilityOutput
    {
        public BRARENEX.Workflow.Apis.Models.Results.ServerResourcesOutput ServerResourcesOutput { get; set; }
    }
}
