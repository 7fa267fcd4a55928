namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerResourceMappingDetailResult
    {
        public object HashId { get; set; }
        public object Id { get; set; }
    }
}
