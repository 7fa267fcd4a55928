/*
 * Holds the redirect settings of one website: whether the redirect is on, the destination URL, and
 * the Permanent flag.
 */
namespace BRARENEX.Workflow.Apis.Models.Provider
{
    public partial class UrlRedirectionDto
    {
        public int WebsiteId { get; set; }
        public bool Enabled { get; set; }
        public string DestinationUrl { get; set; }
        public bool Permanent { get; set; }
    }
}
