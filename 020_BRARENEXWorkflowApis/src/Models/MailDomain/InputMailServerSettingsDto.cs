/*
 * An email address and whether its mail server connection uses SSL.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class InputMailServerSettingsDto
    {
        public string Email { get; set; }
        public bool Ssl { get; set; }
    }
}
