namespace BRARENEX.Workflow.Apis.Models.Shared
{
    /// <summary>
    /// The outcome of an operation: its HTTP-like code, status text and message (or whether it succeeded, and why).
    /// </summary>
    public class StatusDto
    {
        public int Code { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
        public BRARENEX.Workflow.Apis.Models.Shared.Status StatusID { get; set; }
        public string StatusMessage { get; set; }
    }
}
