using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.QueuedOperation
{
    /// <summary>
    /// The outcome of a queued operation, as the agent that ran it reports it (e.g. "Completed" or
    /// "Failed" with its message).
    /// </summary>
    public partial class OperationsDto
    {
        [Required]
        public string Status { get; set; }
        public string Message { get; set; }
    }
}
