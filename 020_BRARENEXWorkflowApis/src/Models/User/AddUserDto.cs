/*
 * Input for creating a user under a parent user: a required username and password, optional
 * contact details, a role id and an optional organization. Required rejects a username or password
 * that is null or empty.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class AddUserDto
    {
        public int ParentId { get; set; }
        public bool IsCascadless { get; set; }
        [Required]
        public string UserName { get; set; }
        [Required]
        public string Password { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>One of DefaultRoleNames.</summary>
        public int RoleId { get; set; }
        /// <summary>
        /// Nullable, so a user can be created without an organization.
        /// </summary>
        public int? OrganizationId { get; set; }
    }
}
