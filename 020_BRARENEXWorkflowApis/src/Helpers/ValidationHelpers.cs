namespace BRARENEX.Workflow.Apis.Helpers
{
    public static partial class ValidationHelpers
    {
        public static string ValidateContacts(BRARENEX.Workflow.Apis.Models.Results.Contacts contacts) { throw new System.NotImplementedException(); }
    }
}
