/*
 * Names an Exchange server by its display name and host name.
 */
namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public partial class ExchangeServerDto
    {
        public string Name { get; set; }
        public string HostName { get; set; }
    }
}
