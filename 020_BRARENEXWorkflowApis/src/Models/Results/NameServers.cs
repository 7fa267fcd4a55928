namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class NameServers
    {
        public int Count { get; set; }
    }
}
