namespace BRARENEX.Workflow.Apis.Models.Plan
{
    public partial class RequestBaseDto<T>
    {
        public int ConditionalApiUserId { get; set; }
        public object UserScopes { get; set; }
        public int UserId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Plan.PlanDto EntityModel { get; set; }
    }
}
