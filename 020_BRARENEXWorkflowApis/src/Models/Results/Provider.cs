namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Provider
    {
        public object ProviderType { get; set; }
    }
}
