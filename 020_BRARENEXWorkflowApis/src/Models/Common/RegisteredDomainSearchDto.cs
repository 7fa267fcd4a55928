namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class RegisteredDomainSearchDto
    {
        /// <summary>Part of the domain name (all when empty).</summary>
        public string DomainName { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
