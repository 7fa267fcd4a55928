using System;

namespace BRARENEX.Common.Helpers
{
    public static class StringComparisonExtensions
    {
        /// <summary>Whether the text contains the value under the comparison given.</summary>
        public static bool Contains(this string source, string value, StringComparison comparison) =>
            source != null && value != null && source.IndexOf(value, comparison) >= 0;
    }
}
