namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class User
    {
        public bool IsIISUser { get; set; }
        public bool IsAgent { get; set; }
        public bool IsCMPManager { get; set; }
    }
}
