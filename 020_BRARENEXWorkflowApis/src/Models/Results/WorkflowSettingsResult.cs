namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class WorkflowSettingsResult
    {
        public int MaxMembers { get; set; }
        public object ChatsAllowed { get; set; }
        public bool IsAnonymousJoinAllowed { get; set; }
        public bool IsJoinAllowed { get; set; }
        public bool IsJoinLateAllowed { get; set; }
        public bool IsFederationAllowed { get; set; }
        public bool IsLinkRelatedPublicAllowed { get; set; }
        public bool IsLinkRelatedPrivateAllowed { get; set; }
        public object IvrGlobalDefaultLanguage { get; set; }
        public string IvrLanguages { get; set; }
        public object IvrWelcomeMusicAudio { get; set; }
        public object SuggestRelatedExternalWorkflow { get; set; }
        public bool EnableOverflow { get; set; }
        public bool EnableTimeout { get; set; }
    }
}
