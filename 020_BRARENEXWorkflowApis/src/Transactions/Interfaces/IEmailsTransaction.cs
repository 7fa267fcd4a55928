/*
 * Declares mail listing, deletion by id, recipient, type or date, resending, and a mail for
 * website creation.
 */
using System;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IEmailsTransaction
    {
        object GetEmails(int conditionalApiUserId, BRARENEX.Workflow.Apis.Models.Emails.EmailsSearchDto searchDto);
        int GetOwnerId(int emailId);
        /// <summary>
        /// Each delete takes an email string besides its filter; this one is the only delete
        /// without a conditional user id.
        /// </summary>
        object DeleteEmailById(int emailId, string email);
        object DeleteAllEmails(int conditionalApiUserId, string email);
        object DeleteSentToEmails(string toaddress, int conditionalApiUserId, string email);
        object DeleteEmailsByEmailType(string emailtype, int conditionalApiUserId, string email);
        /// <summary>
        /// Takes a DateTime cut-off for the deletion.
        /// </summary>
        object DeleteSentBeforeDate(DateTime sentbefore, int conditionalApiUserId, string email);
        object GetEmailDetails(int emailId, int conditionalApiUserId);
        object ResendEmail(int emailId, int conditionalApiUserId);
        object SendMailForWebsiteCreation(int serverId, int apiUserId, BRARENEX.Workflow.Apis.Models.Emails.EmailContentSearchDto searchDto);
    }
}
