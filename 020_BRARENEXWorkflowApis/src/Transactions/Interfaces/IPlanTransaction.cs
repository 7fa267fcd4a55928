/*
 * Declares plans: name checks, adding and updating from a list of PlanDto, details, listing,
 * copying, import and deletion. Changes return a PlanResult.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IPlanTransaction
    {
        bool IsPlanNameExist(string displayName);
        /// <summary>
        /// This overload also takes planId, so the name check can leave one plan out.
        /// </summary>
        bool IsPlanNameExist(string displayName, int planId);
        BRARENEX.Workflow.Apis.Models.Results.PlanResult AddPlan(List<BRARENEX.Workflow.Apis.Models.Plan.PlanDto> models);
        BRARENEX.Workflow.Apis.Models.Plan.Plan GetPlanDetails(int id, int apiUserId);
        /// <summary>
        /// This overload adds maxValue and originalPlansOnly, and originalPlansOnly also appears on
        /// GetPlansList.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Plan.Plan GetPlanDetails(int planId, int apiUserId, int maxValue, bool originalPlansOnly);
        bool IsItemBeingEditable(int apiUserId, int id);
        BRARENEX.Workflow.Apis.Models.Results.PlanResult UpdatePlan(int planId, List<BRARENEX.Workflow.Apis.Models.Plan.PlanDto> models);
        bool IsInUsed(int planId);
        bool IsPlanExists(int planId, bool arg1, int apiUserId);
        bool IsItemAssignedToUserForConsolidation(int planId, int apiUserId);
        /// <summary>
        /// Deletion takes a RequestBaseDto wrapping a PlanDto rather than a plan id.
        /// </summary>
        bool DeleteRecord(BRARENEX.Workflow.Apis.Models.Plan.RequestBaseDto<BRARENEX.Workflow.Apis.Models.Plan.PlanDto> arg0);
        List<BRARENEX.Workflow.Apis.Models.Plan.Plan> GetPlansList(BRARENEX.Workflow.Apis.Models.Plan.PlanSearchDto searchDto, bool originalPlansOnly);
        /// <summary>
        /// The plans to import come as one string, selectedPlans.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.PlanResult UpdatePlanForImport(string selectedPlans, int apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.PlanResult CopyPlan(int planId, int apiUserId);
    }
}
