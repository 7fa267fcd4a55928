/*
 * Carries one password for an Office 365 user request.
 */
namespace BRARENEX.Workflow.Apis.Models.Office365
{
    public partial class Office365UserPasswordDto
    {
        public string Password { get; set; }
    }
}
