namespace BRARENEX.Workflow.Apis.Results
{
    public static partial class PermissionLevelType
    {
        public static object Editor { get; set; }
    }
}
