/*
 * Editable profile fields of a user: first and last name, email, company and phone.
 */
namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserProfileDto
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Company { get; set; }
        public string Phone { get; set; }
    }
}
