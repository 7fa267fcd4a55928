/*
 * Holds shared error message text, here the refusal for a disallowed action.
 */
namespace BRARENEX.Workflow.Apis.Common.Constants
{
    public static class ErrorMessages
    {
        public const string NotAllowed = "You are not allowed to do this.";
    }
}
