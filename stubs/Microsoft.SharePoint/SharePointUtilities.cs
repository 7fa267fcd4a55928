// Stand-in for SharePoint's object model (Microsoft.SharePoint.dll, namespace Microsoft.SharePoint.Utilities):
// the url helpers.
using System;

namespace Microsoft.SharePoint.Utilities
{
    public static class SPUtility
    {
        // The last segment of the url: "/sites/a/Docs/x.txt" gives "x.txt".
        public static string GetUrlFileName(string url)
        {
            string trimmed = url.TrimEnd('/');
            return trimmed.Substring(trimmed.LastIndexOf('/') + 1);
        }
    }

    public static class SPUrlUtility
    {
        // Joins two url parts with exactly one slash between them.
        public static string CombineUrl(string baseUrlPath, string additionalNodes)
        {
            return baseUrlPath.TrimEnd('/') + "/" + additionalNodes.TrimStart('/');
        }
    }
}
