using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARENEX.Common.Data
{
    /// <summary>
    /// Turns the search texts of a list request into what the list queries take.
    /// </summary>
    public static class SearchHelper
    {
        /// <summary>The words of a search ("a b" gives a, b); none when the search is empty.</summary>
        public static List<string> GetSearchTermModel(string searchTerm) =>
            (searchTerm ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();

        /// <summary>Column filters "column:value;column2:value2" by column (a later column wins).</summary>
        public static Dictionary<string, string> GetColumnSearchDictionary(string columnFilter)
        {
            var filters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in (columnFilter ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var colon = pair.IndexOf(':');
                if (colon > 0)
                    filters[pair.Substring(0, colon).Trim()] = pair.Substring(colon + 1).Trim();
            }
            return filters;
        }
    }
}
