namespace BRARENEX.Workflow.Apis.Models.Office365MailContact
{
    public static class AppPermission
    {
        /// <summary>The access a resource permission check asks for.</summary>
        public enum PermissionEnum
        {
            ReadAccess = 1,
            WriteAccess = 2,
            FullAccess = 3
        }
    }
}
