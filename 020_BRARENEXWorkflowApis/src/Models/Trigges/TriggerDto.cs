/*
 * A trigger: its id, a required name, the id of the entity kind it watches, an action name and an
 * active flag.
 */
namespace BRARENEX.Workflow.Apis.Models.Trigges
{
    public partial class TriggerDto
    {
        public int TriggerId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string TriggerName { get; set; }
        public int TriggerEntityId { get; set; }
        public string ActionName { get; set; }
        public bool IsActive { get; set; }
    }
}
