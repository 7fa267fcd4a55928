/*
 * Resource mapping record that holds only its id.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerResourceMappingRecordResult
    {
        public int Id { get; set; }
    }
}
