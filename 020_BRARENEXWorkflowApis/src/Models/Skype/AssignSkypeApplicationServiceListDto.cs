/*
 * Carries user application services as an untyped object.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class AssignSkypeApplicationServiceListDto
    {
        public object UserApplicationServices { get; set; }
    }
}
