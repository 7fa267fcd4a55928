namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class EndpointSchemes
    {
        public string Http { get; set; }
    }
}
