/*
 * Holds a workflow's general settings: member limit, chat and join rules, link suggestions, and
 * the overflow and timeout switches. WorkflowSettingsResult carries the same fields, plus
 * anonymous join, federation and the IVR settings.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeWorkflowGeneralSettingsDto
    {
        public int MaxMembers { get; set; }
        public bool ChatsAllowed { get; set; }
        public bool IsJoinAllowed { get; set; }
        public bool IsJoinLateAllowed { get; set; }
        public bool IsLinkRelatedPublicAllowed { get; set; }
        public bool IsLinkRelatedPrivateAllowed { get; set; }
        public bool SuggestRelatedExternalWorkflow { get; set; }
        public bool EnableOverflow { get; set; }
        public bool EnableTimeout { get; set; }
    }
}
