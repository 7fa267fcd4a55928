using System.Web;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Encodes text for use in XML and HTML attribute values.
    /// </summary>
    internal static class DLHttpUtility
    {
        internal static string HtmlEncode(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }
    }
}
