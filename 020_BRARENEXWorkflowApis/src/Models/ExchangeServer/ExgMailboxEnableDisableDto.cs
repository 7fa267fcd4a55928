/*
 * An API client id, an application name and an API user id, alongside an IsEnabled flag that
 * defaults to false.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class ExgMailboxEnableDisableDto
    {
        public int ApiClientId { get; set; }
        public string ApplicationName { get; set; }
        public int ApiUserId { get; set; }
        public bool IsEnabled { get; set; }
    }
}
