namespace BRARENEX.Workflow.Apis.Dtos
{
    public static partial class ApiUserContext
    {
        public static object OrganizationId { get; set; }
        public static object ApiUserId { get; set; }
        public static object IsAccountAdmin { get; set; }
    }
}
