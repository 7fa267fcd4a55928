/*
 * Adds the domain name to a Skype Online federated domain.
 */
namespace BRARENEX.DAL.Models
{
    public partial class SkypeOnlineFederatedDomainDto
    {
        public string DomainName { get; set; }
    }
}
