namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ProviderByIdResult
    {
        public object ProviderType { get; set; }
    }
}
