namespace BRARENEX.Workflow.Apis.Models.Shared
{
    public partial class ConfigurationItemsInputDto
    {
        public BRARENEX.Workflow.Apis.Models.Results.ConfigurationItems ConfigurationItems { get; set; }
    }
}
