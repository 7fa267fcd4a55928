namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserProfileDto
    {
    }
}
