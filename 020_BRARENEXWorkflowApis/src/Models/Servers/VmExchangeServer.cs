/*
 * Names a virtual machine Exchange server by name and host name.
 */
namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public partial class VmExchangeServer
    {
        public string Name { get; set; }
        public string HostName { get; set; }
    }
}
