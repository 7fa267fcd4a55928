namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IEmailServicesTransaction
    {
        /// <summary>Sends the queued mails, when the mail delivery is set up; the count sent.</summary>
        int SendQueuedEmails();
    }
}
