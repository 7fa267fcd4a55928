/*
 * Describes a SharePoint user of an organization: user name, display name, email and a CreatedBy
 * id.
 */
namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class SharePointUserDto
    {
        public int OrganizationId { get; set; }
        /// <summary>
        /// May lack a domain; IdentifyUserNameDomain adds one when the name has no @ or backslash.
        /// </summary>
        public string UserName { get; set; }
        public int CreatedBy { get; set; }
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
    }
}
