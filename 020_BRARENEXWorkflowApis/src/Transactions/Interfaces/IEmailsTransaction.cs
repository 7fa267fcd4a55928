using System;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IEmailsTransaction
    {
        object GetEmails(object conditionalApiUserId, BRARENEX.Workflow.Apis.Models.Emails.EmailsSearchDto searchDto);
        object GetOwnerId(int emailId);
        object DeleteEmailById(int emailId, string email);
        object DeleteAllEmails(object conditionalApiUserId, object email);
        object DeleteSentToEmails(string toaddress, object conditionalApiUserId, string email);
        object DeleteEmailsByEmailType(string emailtype, object conditionalApiUserId, string email);
        object DeleteSentBeforeDate(DateTime sentbefore, object conditionalApiUserId, string email);
        object GetEmailDetails(int emailId, object conditionalApiUserId);
        object ResendEmail(int emailId, object conditionalApiUserId);
        object SendMailForWebsiteCreation(int serverId, object apiUserId, BRARENEX.Workflow.Apis.Models.Emails.EmailContentSearchDto searchDto);
    }
}
