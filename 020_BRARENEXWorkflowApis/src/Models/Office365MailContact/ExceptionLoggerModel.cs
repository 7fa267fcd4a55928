/*
 * Carries a set of error messages as a string array.
 */
namespace BRARENEX.Workflow.Apis.Models.Office365MailContact
{
    public partial class ExceptionLoggerModel
    {
        public string[] Errors { get; set; }
    }
}
