/*
 * Narrows a trigger search to one entity id; because the field is nullable, a caller can leave it
 * out.
 */
namespace BRARENEX.Workflow.Apis.Models.Trigges
{
    public partial class TriggerSearchDto
    {
        public int? TriggerEntityId { get; set; }
    }
}
