namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class UserDetailsResult
    {
        public object Ip { get; set; }
        public int ServerId { get; set; }
    }
}
