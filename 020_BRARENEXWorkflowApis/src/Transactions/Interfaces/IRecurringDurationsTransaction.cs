/*
 * Declares recurring durations listed, added, updated, read and deleted, each optionally tied to
 * an entity id (null for none). Every result is untyped.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IRecurringDurationsTransaction
    {
        object GetRecurringDurationList(string recurringType, int? entityId, int userId);
        object AddRecurringDuration(BRARENEX.Common.Provisioning.Dtos.RecurringDurationEntityDto arg0, int? entityId, int apiLoginId);
        /// <summary>
        /// Takes the duration id twice, as recurringDurationId and recurringDurationId2, together
        /// with the editable fields.
        /// </summary>
        object UpdateRecurringDuration(int recurringDurationId, int recurringDurationId2, string displayName, int duration, bool isEditable, bool isEnabled, int? entityId, int apiLoginId);
        object GetRecurringDurationDetails(int recurringDurationId, int? entityId, int userId);
        object DeleteRecurring(int recurringDurationId, int? entityId, int apiLoginId);
    }
}
