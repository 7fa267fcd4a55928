namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class BadRequestException
    {
        public BadRequestException(object resultMessage) { }
    }
}
