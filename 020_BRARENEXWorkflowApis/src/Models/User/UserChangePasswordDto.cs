/*
 * Holds a new password and its confirmation; nothing here checks that the two match.
 */
namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserChangePasswordDto
    {
        public string NewPassword { get; set; }
        public string ConfirmPassword { get; set; }
    }
}
