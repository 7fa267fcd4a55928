/*
 * Outcome of creating a user: a success flag, the created Record, and message text.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class NewUserResult
    {
        public bool IsSucceeded { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Record Record { get; set; }
        public string Messages { get; set; }
    }
}
