namespace BRARENEX.Common.Provisioning.Dtos
{
    /// <summary>
    /// A user's account at the Sitepro site builder the websites are edited with.
    /// </summary>
    public partial class SiteproDto
    {
        public int UserId { get; set; }
        public string ApiUrl { get; set; }
        public string ApiUserName { get; set; }
        public string ApiPassword { get; set; }
        /// <summary>For a website: where its builder opens.</summary>
        public string BuilderUrl { get; set; }
    }
}
