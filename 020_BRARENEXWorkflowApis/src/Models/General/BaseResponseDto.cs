/*
 * Generic answer: a success flag and an untyped data payload.
 */
namespace BRARENEX.Workflow.Apis.Models.General
{
    public partial class BaseResponseDto
    {
        public bool HasSucceeded { get; set; }
        public object Data { get; set; }
    }
}
