namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class SpamExpertsDomainsSearchDto
    {
        /// <summary>Part of the domain name (all when empty).</summary>
        public string DomainName { get; set; }
    }

    /// <summary>
    /// A mail domain filtered by SpamExperts, and the token of its web access (its control panel).
    /// </summary>
    public class SpamExpertsDomainDto
    {
        public int Id { get; set; }
        public string DomainName { get; set; }
        public int OwnerId { get; set; }
        public string WebAccessToken { get; set; }
    }
}
