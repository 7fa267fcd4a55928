/*
 * Carries a domain name along with the user name and password for it.
 */
namespace BRARENEX.Workflow.Apis.Models.ActiveDirectory
{
    public partial class ActiveDirectorySettingsDto
    {
        public string DomainName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
