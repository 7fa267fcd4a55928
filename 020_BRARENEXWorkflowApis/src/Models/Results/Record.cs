/*
 * User record with an id, first name and email, a confirmation hash and its expiry time, and a
 * reset password string. The expiry time is not nullable, so it reads as DateTime.MinValue if
 * never set.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Record
    {
        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string Email { get; set; }
        public string ConfirmationHash { get; set; }
        public System.DateTime ConfirmationHashExpireDate { get; set; }
        public string ResetPassword { get; set; }
    }
}
