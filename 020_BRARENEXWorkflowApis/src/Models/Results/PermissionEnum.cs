namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class PermissionEnum
    {
        public object ReadAccess { get; set; }
    }
}
