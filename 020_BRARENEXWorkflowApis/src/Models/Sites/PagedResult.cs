namespace BRARENEX.Workflow.Apis.Models.Sites
{
    /// <summary>
    /// A page of results with its footer (the total count).
    /// </summary>
    public partial class PagedResult
    {
        public PagedResultFooter Meta { get; set; } = new PagedResultFooter();
    }

    /// <summary>
    /// A page of results carrying its items as data.
    /// </summary>
    public partial class PagedResult<T> : PagedResult
    {
        public T Data { get; set; }
    }
}
