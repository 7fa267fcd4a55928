namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerByIdResult
    {
        public bool IsClusterProvider { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Role Role { get; set; }
        public object Id { get; set; }
        public object EmailAddress { get; set; }
        public object RoleId { get; set; }
    }
}
