/*
 * Carries a batch of Skype users for a bulk feasibility check.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeBulkUsersFeasibilityDto
    {
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Skype.SkypeUserDto> Users { get; set; }
    }
}
