/*
 * Describes a repository by its id, owner id, name and local system name. OrganizationId is a
 * string here, while the other ids are ints.
 */
namespace BRARENEX.Workflow.Apis.Models.Queues
{
    public partial class RepositoryDto
    {
        public int Id { get; set; }
        public int OwnerId { get; set; }
        public string Name { get; set; }
        public string LocalSystemName { get; set; }
        public string OrganizationId { get; set; }
    }
}
