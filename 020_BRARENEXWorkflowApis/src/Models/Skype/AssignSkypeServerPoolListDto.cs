/*
 * Carries user server pools as an untyped object.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class AssignSkypeServerPoolListDto
    {
        public object UserServerPools { get; set; }
    }
}
