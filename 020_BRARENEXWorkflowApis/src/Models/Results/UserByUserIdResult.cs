namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class UserByUserIdResult
    {
        public object ParentId { get; set; }
    }
}
