namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    /// <summary>
    /// Paging of a list answer: the count of all items.
    /// </summary>
    public class PagedListOption
    {
        public PagedListOption(int totalCount)
        {
            TotalCount = totalCount;
        }

        public int TotalCount { get; }
    }
}
