namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IRecurringDurationsTransaction
    {
        object GetRecurringDurationList(string recurringType, object entityId, object userId);
        object AddRecurringDuration(BRARENEX.Common.Provisioning.Dtos.RecurringDurationEntityDto arg0, object entityId, object apiLoginId);
        object UpdateRecurringDuration(int recurringDurationId, object recurringDurationId2, object displayName, object duration, object isEditable, object isEnabled, object entityId, object apiLoginId);
        object GetRecurringDurationDetails(int recurringDurationId, object entityId, object userId);
        object DeleteRecurring(int recurringDurationId, object entityId, object apiLoginId);
    }
}
