namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ADUserId
    {
        public object Value { get; set; }
    }
}
