namespace BRARENEX.Workflow.Apis.Models.Sites
{
    /// <summary>
    /// A resource report of a server.
    /// </summary>
    public partial class ResourceReportPagedResultDto<T>
    {
        public int ServerId { get; set; }
        public T Report { get; set; }
    }
}
