namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class NotFoundException : System.Exception
    {
        public NotFoundException(object resultMessage) { }
    }
}
