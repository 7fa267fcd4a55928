/*
 * Describes a website's settings: hosting mode, document root, framework, the CDN and non-www
 * redirect flags, and cache warmup options.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class WebsiteDetailResult
    {
        public string ApplicationHostingMode { get; set; }
        public string Name { get; set; }
        public string DocumentRoot { get; set; }
        public string ApplicationFramework { get; set; }
        public bool Cdn { get; set; }
        public bool NonWwwToWwwRedirect { get; set; }
        public bool IsWarmupAllSlots { get; set; }
        public string CacheWarmupUrl { get; set; }
    }
}
