namespace BRARENEX.Workflow.Apis.Models.Authentication
{
    public partial class AuthenticationDto
    {
    }
}
