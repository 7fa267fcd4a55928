/*
 * A host name with a user name and a password, all plain strings.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class ExchangeSettingsDto
    {
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
