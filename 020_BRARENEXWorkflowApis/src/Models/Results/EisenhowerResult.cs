/*
 * Holds a user's id, first name and email, plus password and salt strings.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class EisenhowerResult
    {
        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Salt { get; set; }
    }
}
