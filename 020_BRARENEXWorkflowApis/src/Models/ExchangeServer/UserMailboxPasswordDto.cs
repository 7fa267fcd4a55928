/*
 * Carries one password string for a user mailbox request.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class UserMailboxPasswordDto
    {
        public string Password { get; set; }
    }
}
