namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerResourceMappingRecordResult
    {
        public object Id { get; set; }
    }
}
