namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserChangePasswordDto
    {
        public object NewPassword { get; set; }
        public object ConfirmPassword { get; set; }
    }
}
