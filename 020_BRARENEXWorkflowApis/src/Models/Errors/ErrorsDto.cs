/*
 * Holds NonPermittedOperation and NullArguments flags, both false by default.
 */
namespace BRARENEX.Workflow.Apis.Models.Errors
{
    public partial class ErrorsDto
    {
        public bool NonPermittedOperation { get; set; }
        public bool NullArguments { get; set; }
    }
}
