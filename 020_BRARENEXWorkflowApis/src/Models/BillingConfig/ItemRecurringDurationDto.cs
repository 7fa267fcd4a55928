namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    /// <summary>
    /// The recurring duration (billing period) an item is sold for, and whether the item has one.
    /// </summary>
    public class ItemRecurringDurationDto
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public string ItemType { get; set; }
        public int RecurringDurationId { get; set; }
        public decimal Price { get; set; }
        public bool IsActive { get; set; } = true;
        public bool IsSuccess { get; set; }
    }
}
