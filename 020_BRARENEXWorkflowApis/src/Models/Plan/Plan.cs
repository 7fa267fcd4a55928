namespace BRARENEX.Workflow.Apis.Models.Plan
{
    public partial class Plan
    {
        public int Id { get; set; }
    }
}
