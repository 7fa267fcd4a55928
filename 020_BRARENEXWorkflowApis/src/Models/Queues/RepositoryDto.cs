namespace BRARENEX.Workflow.Apis.Models.Queues
{
    public partial class RepositoryDto
    {
        public object OwnerId { get; set; }
        public object Name { get; set; }
        public object LocalSystemName { get; set; }
        public string OrganizationId { get; set; }
    }
}
