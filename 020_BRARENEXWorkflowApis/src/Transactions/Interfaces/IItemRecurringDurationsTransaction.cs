/*
 * Declares reads and deletion of an item's recurring durations. The source-item read returns an
 * untyped object, and the two Get overloads return a single ItemRecurringDurationDto.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IItemRecurringDurationsTransaction
    {
        object GetItemRecurringDurations(int sourceItemId, string sourceItemType, int? entityId, int userId);
        /// <summary>
        /// This Get takes an item id and an activeOnly flag, while the overload below takes only a
        /// source item id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.BillingConfig.ItemRecurringDurationDto Get(int itemId, bool activeOnly);
        BRARENEX.Workflow.Apis.Models.BillingConfig.ItemRecurringDurationDto Get(int sourceItemId);
        void DeleteById(int id);
    }
}
