namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class EmailAddresses
    {
        public object Count { get; set; }
    }
}
