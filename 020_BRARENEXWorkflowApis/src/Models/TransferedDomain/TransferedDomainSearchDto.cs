namespace BRARENEX.Workflow.Apis.Models.TransferedDomain
{
    public partial class TransferedDomainSearchDto
    {
        /// <summary>Part of the domain name (all when empty).</summary>
        public string DomainName { get; set; }
        public string Status { get; set; }
    }
}
