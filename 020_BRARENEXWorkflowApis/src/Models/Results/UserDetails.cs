namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class UserDetails
    {
        public object UserId { get; set; }
    }
}
