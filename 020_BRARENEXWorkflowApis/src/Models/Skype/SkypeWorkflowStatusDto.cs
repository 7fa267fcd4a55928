/*
 * Holds one free-text status value; nothing here limits which strings it takes.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeWorkflowStatusDto
    {
        public string Status { get; set; }
    }
}
