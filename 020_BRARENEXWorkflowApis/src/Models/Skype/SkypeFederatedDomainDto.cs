/*
 * Pairs a Skype federated domain name with its proxy FQDN.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeFederatedDomainDto
    {
        public string DomainName { get; set; }
        public string ProxyFqdn { get; set; }
    }
}
