namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    public static partial class CurrentUser
    {
        public static bool IsTenant { get; set; }
        public static object Id { get; set; }
        public static object OrganizationId { get; set; }
        public static object RoleId { get; set; }
        public static object CustomerId { get; set; }
        public static object ApiUserId { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.Resource Resource { get; set; }
        public static object UserName { get; set; }
    }
}
