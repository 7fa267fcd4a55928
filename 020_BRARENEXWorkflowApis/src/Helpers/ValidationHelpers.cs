namespace BRARENEX.Workflow.Apis.Helpers
{
    public static partial class ValidationHelpers
    {
        public static string ValidateContacts(object contacts) { throw new System.NotImplementedException(); }
    }
}
