namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Customer
    {
        public object ParentId { get; set; }
    }
}
