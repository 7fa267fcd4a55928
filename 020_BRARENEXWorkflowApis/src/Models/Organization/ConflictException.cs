namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class ConflictException
    {
        public ConflictException(string arg0) { }
    }
}
