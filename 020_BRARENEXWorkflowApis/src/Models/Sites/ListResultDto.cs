using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Sites
{
    /// <summary>
    /// One page of items with the count of all items.
    /// </summary>
    public partial class ListResultDto<T>
    {
        public List<T> Items { get; set; } = new List<T>();
        public int TotalCount { get; set; }
    }
}
