/*
 * Carries a password to set for a Skype user.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeUserChangePasswordDto
    {
        public string Password { get; set; }
    }
}
