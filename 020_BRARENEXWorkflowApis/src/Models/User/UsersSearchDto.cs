/*
 * Filters for listing users: free text, role, starting user, conditional API user, association
 * user, status, voice server, and whether users have servers or databases.
 */
namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UsersSearchDto
    {
        public string SearchText { get; set; }
        public int RoleId { get; set; }
        public int StartUserId { get; set; }
        public int ConditionalApiUserId { get; set; }
        public int AssociationUserId { get; set; }
        public string UserStatus { get; set; }
        public int VoiceServerId { get; set; }
        /// <summary>
        /// Both flags default to false, so an omitted value cannot be told apart from an explicit
        /// false.
        /// </summary>
        public bool HasServers { get; set; }
        public bool HasDatabases { get; set; }
    }
}
