/*
 * Holds the text that a trigger tag search matches against.
 */
namespace BRARENEX.Workflow.Apis.Models.Trigges
{
    public partial class TriggerTagsSearchDto
    {
        public string Search { get; set; }
    }
}
