namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IHostMessagesServicesTransaction
    {
        /// <summary>Hands each host message (flag "h", to no one) to every active user; the count handed.</summary>
        int SendHostMessages();
    }
}
