/*
 * Resource mapping detail with an id and a hash id string.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerResourceMappingDetailResult
    {
        public string HashId { get; set; }
        public int Id { get; set; }
    }
}
