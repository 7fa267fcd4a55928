using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Common
{
    /// <summary>
    /// One page of search results, with the count that matched and the count stored.
    /// </summary>
    public partial class SearchResult<T>
    {
        public int TotalAvailable { get; set; }
        public int TotalInDB { get; set; }
        public List<T> Results { get; set; } = new List<T>();
    }
}
