namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class HcProviderType
    {
        public object Ibm { get; set; }
    }
}
