namespace BRARENEX.Workflow.Apis.Models.Shared
{
    /// <summary>
    /// The outcome of an operation: its HTTP-like code, status text and message.
    /// </summary>
    public class StatusDto
    {
        public int Code { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
    }
}
