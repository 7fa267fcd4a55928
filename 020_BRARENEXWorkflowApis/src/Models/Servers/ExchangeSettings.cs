/*
 * Holds an Exchange host name with a user name and password.
 */
namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public partial class ExchangeSettings
    {
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
