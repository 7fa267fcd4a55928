namespace BRARENEX.Common.Helpers
{
    public static partial class WebsiteHelper
    {
        public static string GetFormattedWebsiteName(string websiteName) { throw new System.NotImplementedException(); }
    }
}
