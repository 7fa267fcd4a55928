namespace BRARENEX.Workflow.Apis.Models.MailSetting
{
    /// <summary>
    /// Whether the mails of a template go out, and to whom besides the user.
    /// </summary>
    public partial class AdvanceMailSettingsDto
    {
        [System.ComponentModel.DataAnnotations.Required]
        public string TemplateName { get; set; }
        public bool IsEnabled { get; set; }
        public string Cc { get; set; }
        public string Bcc { get; set; }
    }
}
