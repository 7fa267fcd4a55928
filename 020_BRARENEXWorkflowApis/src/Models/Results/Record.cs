namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Record
    {
        public object UserId { get; set; }
        public object FirstName { get; set; }
        public object Email { get; set; }
        public object ConfirmationHash { get; set; }
        public object ConfirmationHashExpireDate { get; set; }
        public object ResetPassword { get; set; }
    }
}
