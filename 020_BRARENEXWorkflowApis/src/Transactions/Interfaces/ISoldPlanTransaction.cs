/*
 * Declares two counts of sold plans: an overall one that can be limited to original plans, and one
 * by owner.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISoldPlanTransaction
    {
        int GetCount(bool originalPlansOnly);
        int GetCountByOwnerId(BRARENEX.Workflow.Apis.Models.Plan.StatsUserSearchDto statsUserSearchDto);
    }
}
