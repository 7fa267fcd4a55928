/*
 * Holds an integer result code and a result message text.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerResourcesOutput
    {
        public int ResultCode { get; set; }
        public string ResultMessage { get; set; }
    }
}
