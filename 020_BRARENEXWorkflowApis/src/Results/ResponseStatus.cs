/*
 * The outcome of a response, with success, failure and warning numbered 0, 1 and 2; an unset value
 * therefore reads as success.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public enum ResponseStatus
    {
        success,
        failure,
        warning
    }
}
