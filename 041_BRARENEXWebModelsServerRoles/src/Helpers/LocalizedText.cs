using System.Web;

namespace BRARENEX.Common.Helpers
{
    /// <summary>
    /// Looks up a text of the site's global resources: the group names the resource file
    /// (App_GlobalResources/&lt;group&gt;.resx), the key the entry in it. Null where there is none.
    /// </summary>
    public static class LocalizedText
    {
        public static string Get(string group, string key)
        {
            return HttpContext.GetGlobalResourceObject(group, key) as string;
        }
    }
}
