/*
 * Search options for billing profiles: free text, a start row for paging, several user and
 * customer ids, and a profile id filter text.
 */
namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class BillingProfileSearchDto
    {
        public string SearchText { get; set; }
        public int StartRowId { get; set; }
        public int UserId { get; set; }
        public int CustomerId { get; set; }
        public int ConditionalApiUserId { get; set; }
        public int AssociationUserId { get; set; }
        public string ProfileIdFilter { get; set; }
    }
}
