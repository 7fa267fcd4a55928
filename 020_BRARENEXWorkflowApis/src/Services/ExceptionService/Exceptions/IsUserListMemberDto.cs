namespace BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions
{
    public partial class IsUserListMemberDto
    {
        public object OwnerId { get; set; }
    }
}
