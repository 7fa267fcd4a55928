namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class ConflictException : System.Exception
    {
        public ConflictException(string arg0) { }
    }
}
