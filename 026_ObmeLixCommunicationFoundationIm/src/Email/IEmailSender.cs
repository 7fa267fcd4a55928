namespace ObmeLix.CommunicationFoundation.Impl.Email
{
    /// <summary>
    /// Stored priority 1, 2, 3 (high, normal, low) less one.
    /// </summary>
    public enum MailPriority
    {
        High,
        Normal,
        Low,
    }

    public interface IEmailSender
    {
        void SendMail(MailServerSettings serverSettings, MailSettings mailSettings);
    }
}
