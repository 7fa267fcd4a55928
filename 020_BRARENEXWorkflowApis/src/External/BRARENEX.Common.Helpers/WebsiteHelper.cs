using System;

namespace BRARENEX.Common.Helpers
{
    public static class WebsiteHelper
    {
        /// <summary>A website name as a host name: trimmed, lower case, without scheme, "www." and trailing "/".</summary>
        public static string GetFormattedWebsiteName(string websiteName)
        {
            var name = (websiteName ?? string.Empty).Trim().ToLowerInvariant();
            foreach (var prefix in new[] { "https://", "http://", "www." })
                if (name.StartsWith(prefix, StringComparison.Ordinal))
                    name = name.Substring(prefix.Length);
            return name.TrimEnd('/');
        }
    }
}
