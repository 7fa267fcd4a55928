namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IPlanTransaction
    {
        bool IsPlanNameExist(string displayName);
        bool IsPlanNameExist(object displayName, int planId);
        BRARENEX.Workflow.Apis.Models.Results.PlanResult AddPlan(object models);
        BRARENEX.Workflow.Apis.Models.Results.PlanDetailsResult GetPlanDetails(object id, int apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.PlanDetailsResult GetPlanDetails(int planId, int apiUserId, int maxValue, object arg3);
        object IsItemBeingEditable(int apiUserId, int id);
        BRARENEX.Workflow.Apis.Models.Results.PlanResult UpdatePlan(int planId, object models);
        bool IsInUsed(int planId);
        bool IsPlanExists(int planId, object arg1, int apiUserId);
        bool IsItemAssignedToUserForConsolidation(int planId, int apiUserId);
        object DeleteRecord(object arg0);
        object GetPlansList(BRARENEX.Workflow.Apis.Models.Plan.PlanSearchDto searchDto, object arg1);
        BRARENEX.Workflow.Apis.Models.Results.PlanResult UpdatePlanForImport(string selectedPlans, int apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.PlanResult CopyPlan(int planId, int apiUserId);
    }
}
