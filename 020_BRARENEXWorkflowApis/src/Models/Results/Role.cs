namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Role
    {
        public object Id { get; set; }
    }
}
