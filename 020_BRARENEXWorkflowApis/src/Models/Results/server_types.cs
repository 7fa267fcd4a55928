namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class server_types
    {
        public object Id { get; set; }
    }
}
