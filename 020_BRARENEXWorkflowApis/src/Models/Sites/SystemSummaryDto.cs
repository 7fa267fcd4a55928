namespace BRARENEX.Workflow.Apis.Models.Sites
{
    /// <summary>
    /// A server's system summary: its name and operating system, and its latest counter readings.
    /// </summary>
    public partial class SystemSummaryDto<T>
    {
        public string SystemName { get; set; }
        public string OperatingSystem { get; set; }
        public T Counters { get; set; }
    }
}
