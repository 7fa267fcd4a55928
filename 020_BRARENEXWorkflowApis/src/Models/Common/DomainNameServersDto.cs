/*
 * A list of name servers, empty unless filled, and a ChangeAllDomains switch.
 */
namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class DomainNameServersDto
    {
        public bool ChangeAllDomains { get; set; }
        public System.Collections.Generic.List<string> NameServers { get; set; } = new System.Collections.Generic.List<string>();
    }
}
