namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class PagedListOption
    {
        public PagedListOption(int totalCount) { }
    }
}
