/*
 * Carries a single owner id, the only input of this request.
 */
namespace BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions
{
    public partial class IsUserListMemberDto
    {
        public int OwnerId { get; set; }
    }
}
