/*
 * Carries only whether a Skype user is enabled.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeUserStatusDto
    {
        public bool IsEnabled { get; set; }
    }
}
