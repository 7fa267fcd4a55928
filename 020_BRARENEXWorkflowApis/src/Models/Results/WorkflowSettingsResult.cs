/*
 * Holds a workflow's settings: member limit, chat and join rules, link suggestions, overflow and
 * timeout switches, and IVR languages and welcome audio.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class WorkflowSettingsResult
    {
        /// <summary>
        /// Holds the same general fields as SkypeWorkflowGeneralSettingsDto, plus anonymous join
        /// and federation, and the three IVR fields of SkypeWorkflowIvrSettingsDto.
        /// </summary>
        public int MaxMembers { get; set; }
        public bool ChatsAllowed { get; set; }
        public bool IsAnonymousJoinAllowed { get; set; }
        public bool IsJoinAllowed { get; set; }
        public bool IsJoinLateAllowed { get; set; }
        public bool IsFederationAllowed { get; set; }
        public bool IsLinkRelatedPublicAllowed { get; set; }
        public bool IsLinkRelatedPrivateAllowed { get; set; }
        public string IvrGlobalDefaultLanguage { get; set; }
        public string IvrLanguages { get; set; }
        public string IvrWelcomeMusicAudio { get; set; }
        public bool SuggestRelatedExternalWorkflow { get; set; }
        public bool EnableOverflow { get; set; }
        public bool EnableTimeout { get; set; }
    }
}
