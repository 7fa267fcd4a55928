namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Server
    {
        public BRARENEX.Workflow.Apis.Models.Results.EntityServices EntityServices { get; set; }
        public object Id { get; set; }
    }
}
