namespace BRARENEX.Workflow.Apis.Models.Office365MailContact
{
    public static partial class TempData
    {
        public static void Remove(string arg0) { throw new System.NotImplementedException(); }
    }
}
