/*
 * Nests the Operator, Streams and Stream enums inside the static Enums class.
 */
namespace BRARENEX.Workflow.Apis.Constants
{
    public static class Enums
    {
        public enum Operator
        {
        }

        public enum Streams
        {
        }

        public enum Stream
        {
        }
    }
}
