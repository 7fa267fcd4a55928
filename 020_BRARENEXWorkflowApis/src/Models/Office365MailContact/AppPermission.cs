namespace BRARENEX.Workflow.Apis.Models.Office365MailContact
{
    public static partial class AppPermission
    {
        public static BRARENEX.Workflow.Apis.Models.Results.PermissionEnum PermissionEnum { get; set; }
    }
}
