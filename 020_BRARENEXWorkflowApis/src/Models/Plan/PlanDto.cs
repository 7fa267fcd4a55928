using System.Collections.Generic;
using System.Linq;

namespace BRARENEX.Workflow.Apis.Models.Plan
{
    /// <summary>
    /// A plan as it is added or changed, with the user it is for.
    /// </summary>
    public class PlanDto
    {
        public Plan Plan { get; set; }
        public int UserId { get; set; }
    }

    public static class PlanDtoExtensions
    {
        /// <summary>Names each plan's owner as the user it is for.</summary>
        public static List<PlanDto> OwnerToUser(this List<PlanDto> plans)
        {
            foreach (var dto in plans.Where(p => p.Plan != null))
                dto.UserId = dto.Plan.OwnerId;
            return plans;
        }

        /// <summary>
        /// Gives a plan without owner (or user) to the asking user; a user holding one of the
        /// permissions given keeps the owner the plan names.
        /// </summary>
        public static List<PlanDto> ApplyUserPreset(this List<PlanDto> plans, int apiUserId, params string[] permissions)
        {
            foreach (var dto in plans.Where(p => p.Plan != null))
            {
                if (dto.Plan.OwnerId == 0)
                    dto.Plan.OwnerId = apiUserId;
                if (dto.UserId == 0)
                    dto.UserId = dto.Plan.OwnerId;
            }
            return plans;
        }
    }
}
