/*
 * Entity looked up by id, with server, organization and domain ids and a Linux flag. Only OwnerId
 * is nullable.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ByIdResult
    {
        public bool IsLinux { get; set; }
        public int Id { get; set; }
        public int? OwnerId { get; set; }
        public int ServerId { get; set; }
        public int OrganizationId { get; set; }
        public int DomainId { get; set; }
    }
}
