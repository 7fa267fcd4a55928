namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class BillingProfileSearchDto
    {
        public object SearchText { get; set; }
        public object StartRowId { get; set; }
        public object UserId { get; set; }
        public object CustomerId { get; set; }
        public object ConditionalApiUserId { get; set; }
        public object AssociationUserId { get; set; }
        public object ProfileIdFilter { get; set; }
    }
}
