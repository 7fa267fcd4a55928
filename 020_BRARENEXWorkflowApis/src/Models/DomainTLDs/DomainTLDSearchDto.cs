namespace BRARENEX.Workflow.Apis.Models.DomainTLDs
{
    public partial class DomainTLDSearchDto
    {
        /// <summary>Part of the TLD name (all when empty).</summary>
        public string TLDName { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
