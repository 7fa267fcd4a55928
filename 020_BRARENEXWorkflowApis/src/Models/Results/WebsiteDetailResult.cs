namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class WebsiteDetailResult
    {
        public string ApplicationHostingMode { get; set; }
        public string Name { get; set; }
        public object DocumentRoot { get; set; }
        public object ApplicationFramework { get; set; }
        public object Cdn { get; set; }
        public object NonWwwToWwwRedirect { get; set; }
        public bool IsWarmupAllSlots { get; set; }
        public string CacheWarmupUrl { get; set; }
    }
}
