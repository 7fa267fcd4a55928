namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class TypeData
    {
        public object Id { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.DisplayName DisplayName { get; set; }
        public object SystemName { get; set; }
    }
}
