namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    /// <summary>
    /// The recurring duration (billing period) an item is sold for, and whether the item has one.
    /// </summary>
    public class ItemRecurringDurationDto
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public int RecurringDurationId { get; set; }
        public bool IsSuccess { get; set; }
    }
}
