namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class BadRequestException : System.Exception
    {
        public BadRequestException(object resultMessage) { }
    }
}
