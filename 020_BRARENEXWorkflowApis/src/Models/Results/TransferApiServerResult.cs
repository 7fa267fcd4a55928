/*
 * Outcome of an API server transfer: a success flag and a message.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class TransferApiServerResult
    {
        public bool IsSucceed { get; set; }
        public string Message { get; set; }
    }
}
