namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class WebsiteDetailResult
    {
        public object ApplicationHostingMode { get; set; }
        public object Name { get; set; }
        public object DocumentRoot { get; set; }
        public object ApplicationFramework { get; set; }
        public object Cdn { get; set; }
        public object NonWwwToWwwRedirect { get; set; }
        public object IsWarmupAllSlots { get; set; }
        public object CacheWarmupUrl { get; set; }
    }
}
