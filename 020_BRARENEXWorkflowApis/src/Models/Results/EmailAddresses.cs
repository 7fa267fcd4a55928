namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class EmailAddresses
    {
        public int Count { get; set; }
    }
}
