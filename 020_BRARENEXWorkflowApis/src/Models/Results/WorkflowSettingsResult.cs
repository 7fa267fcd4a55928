namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class WorkflowSettingsResult
    {
        public object MaxMembers { get; set; }
        public object ChatsAllowed { get; set; }
        public object IsAnonymousJoinAllowed { get; set; }
        public object IsJoinAllowed { get; set; }
        public object IsJoinLateAllowed { get; set; }
        public object IsFederationAllowed { get; set; }
        public object IsLinkRelatedPublicAllowed { get; set; }
        public object IsLinkRelatedPrivateAllowed { get; set; }
        public object IvrGlobalDefaultLanguage { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.IvrLanguages IvrLanguages { get; set; }
        public object IvrWelcomeMusicAudio { get; set; }
        public object SuggestRelatedExternalWorkflow { get; set; }
        public object EnableOverflow { get; set; }
        public object EnableTimeout { get; set; }
    }
}
