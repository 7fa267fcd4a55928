/*
 * Settings changed on a user: billing cycle and dates, email, parent and organization ids, setup
 * date, a token, allowed and locked IP lists, a default-limits flag and a PBX string.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserUpdateDto
    {
        public string BillingCycleType { get; set; }
        /// <summary>
        /// These nullable values let a request leave them out, whereas SetupDate is not nullable
        /// and reads DateTime.MinValue when it is omitted.
        /// </summary>
        public DateTime? EffectiveFrom { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public int? MonthlyBillingDate { get; set; }
        public string Email { get; set; }
        public int ParentUserId { get; set; }
        public int OrgId { get; set; }
        public System.DateTime SetupDate { get; set; }
        public string GeneralToken { get; set; }
        public string UserIPAllowedList { get; set; }
        public string UserIPLockedList { get; set; }
        public bool UseOrgDefaultLimits { get; set; }
        public string PBX { get; set; }
    }
}
