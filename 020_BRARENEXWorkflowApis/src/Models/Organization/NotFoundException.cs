namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class NotFoundException
    {
        public NotFoundException(object resultMessage) { }
    }
}
