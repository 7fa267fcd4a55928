/*
 * Two yes/no flags, plus a KeyConstant typed as object, so a value of any type fits it.
 */
namespace BRARENEX.Workflow.Apis.Models.Emails
{
    public partial class UserPermSearchDto
    {
        public bool Inherit { get; set; }
        public bool WithAllUserQ { get; set; }
        public object KeyConstant { get; set; }
    }
}
