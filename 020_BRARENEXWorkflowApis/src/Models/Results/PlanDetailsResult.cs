namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class PlanDetailsResult
    {
        public int OwnerId { get; set; }
        public object IsEditable { get; set; }
        public object UsedInList { get; set; }
        public object ApplyUserPreset { get; set; }
    }
}
