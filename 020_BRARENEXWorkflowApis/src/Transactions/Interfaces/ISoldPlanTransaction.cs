namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISoldPlanTransaction
    {
        string GetCount(bool arg0);
        string GetCountByOwnerId(BRARENEX.Workflow.Apis.Models.Plan.StatsUserSearchDto statsUserSearchDto);
    }
}
