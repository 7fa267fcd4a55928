namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class OwnerToUserResult
    {
        public object ApplyUserPreset { get; set; }
    }
}
