/*
 * Resource result that carries only its id.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ResourceResult
    {
        public int Id { get; set; }
    }
}
