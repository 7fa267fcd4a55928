namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UsersSearchDto
    {
        public object SearchText { get; set; }
        public object RoleId { get; set; }
        public object StartUserId { get; set; }
        public object ConditionalApiUserId { get; set; }
        public object AssociationUserId { get; set; }
        public object UserStatus { get; set; }
        public object VoiceServerId { get; set; }
        public object HasServers { get; set; }
        public object HasDatabases { get; set; }
    }
}
