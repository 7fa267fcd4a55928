namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class UnauthorizedException : System.Exception
    {
    }
}
