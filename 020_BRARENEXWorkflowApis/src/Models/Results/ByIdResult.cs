namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ByIdResult
    {
        public bool IsLinux { get; set; }
        public object Id { get; set; }
        public object OwnerId { get; set; }
        public object ServerId { get; set; }
        public object OrganizationId { get; set; }
        public object DomainId { get; set; }
    }
}
