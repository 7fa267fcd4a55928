using System;

namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserUpdateDto
    {
        public string BillingCycleType { get; set; }
        public DateTime? EffectiveFrom { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public int? MonthlyBillingDate { get; set; }
        public object Email { get; set; }
        public object ParentUserId { get; set; }
        public object OrgId { get; set; }
        public object SetupDate { get; set; }
        public object GeneralToken { get; set; }
        public object UserIPAllowedList { get; set; }
        public object UserIPLockedList { get; set; }
        public object UseOrgDefaultLimits { get; set; }
        public object PBX { get; set; }
    }
}
