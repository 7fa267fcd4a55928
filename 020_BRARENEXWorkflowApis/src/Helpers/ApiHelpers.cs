/*
 * Declares a static class of API helpers with no members.
 */
namespace BRARENEX.Workflow.Apis.Helpers
{
    public static class ApiHelpers
    {
    }
}
