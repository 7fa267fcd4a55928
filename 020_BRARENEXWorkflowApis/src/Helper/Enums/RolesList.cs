namespace BRARENEX.Workflow.Apis.Helper.Enums
{
    public static partial class RolesList
    {
        public static string WithKvm { get; set; }
    }
}
