/*
 * Pairs a TLDId with a DomainRegId for one domain.
 */
namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class DomainIdInfo
    {
        public int TLDId { get; set; }
        public int DomainRegId { get; set; }
    }
}
