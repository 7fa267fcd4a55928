/*
 * Holds the host names of a mail domain's IMAP, SMTP and POP servers as text.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class ImapSmtpServerDto
    {
        public string ImapServerText { get; set; }
        public string SmtpServerText { get; set; }
        public string PopServerText { get; set; }
    }
}
