namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AmazonVmDetailResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.Customer Customer { get; set; }
        public object CustomerId { get; set; }
        public object ToModel { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.CurrentState CurrentState { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.CloudOsTemplate CloudOsTemplate { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Provider Provider { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Subscriptions Subscriptions { get; set; }
        public object CurrentStateId { get; set; }
    }
}
