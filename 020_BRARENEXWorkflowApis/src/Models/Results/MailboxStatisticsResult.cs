namespace BRARENEX.Workflow.Apis.Models.Results
{
    /// <summary>
    /// A mailbox's size and the number of items it holds.
    /// </summary>
    public class MailboxStatisticsResult
    {
        public int MailboxId { get; set; }
        public int ItemCount { get; set; }
        public long TotalItemSize { get; set; }
    }
}
