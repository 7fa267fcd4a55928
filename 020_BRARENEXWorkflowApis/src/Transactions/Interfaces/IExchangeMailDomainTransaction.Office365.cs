namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The mail domains of Office 365 organizations (the caller's own when apiUserId is not 0).
    /// </summary>
    public partial interface IExchangeMailDomainTransaction
    {
        BRARENEX.Workflow.Apis.Models.Exchange.Office365MailDomainDto AddOffice365MailDomain(int apiUserId, BRARENEX.Workflow.Apis.Models.Exchange.Office365MailDomainDto input);
        void DeleteOffice365MailDomain(int apiUserId, int exgMaildomainId);
        BRARENEX.Workflow.Apis.Models.Exchange.Office365MailDomainDto VerifyOffice365MailDomain(int apiUserId, int exgMaildomainId);
        string GetOffice365MailDomainDnsRecord(int apiUserId, int exgMaildomainId);
    }
}
