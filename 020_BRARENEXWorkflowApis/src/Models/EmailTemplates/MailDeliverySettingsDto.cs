namespace BRARENEX.Workflow.Apis.Models.EmailTemplates
{
    /// <summary>
    /// How the panel's mails go out; a test mail goes to ToAddress.
    /// </summary>
    public partial class MailDeliverySettingsDto
    {
        [System.ComponentModel.DataAnnotations.Required]
        public string SmtpHost { get; set; }
        public int SmtpPort { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool EnableSsl { get; set; }
        public string FromAddress { get; set; }
        public string ToAddress { get; set; }
    }
}
