namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class SingleOrDefaultResult
    {
        public object TotalResourceAllocated { get; set; }
    }
}
