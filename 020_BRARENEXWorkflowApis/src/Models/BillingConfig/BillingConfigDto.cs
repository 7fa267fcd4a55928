namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class BillingConfigDto
    {
        public object BillingConfigId { get; set; }
        public object EntityId { get; set; }
        public object Email { get; set; }
        public object SmtpHost { get; set; }
        public object SecurityType { get; set; }
        public object SMTPPort { get; set; }
        public object SmtpPassword { get; set; }
        public object POP3EmailServerAddress { get; set; }
        public object IMAPEmailServerAddress { get; set; }
        public object TimeZone { get; set; }
        public object DefaultLanguage { get; set; }
        public object DefaultNotificationChannel { get; set; }
        public bool BillingStatus { get; set; }
        public object TaxStatus { get; set; }
        public object CurrencyId { get; set; }
        public object SystemEmail { get; set; }
        public object GatewayStatus { get; set; }
        public object MarkAsPaid { get; set; }
        public object PreventClientAccess { get; set; }
        public object EnableTax { get; set; }
        public object Address { get; set; }
        public object Apartment { get; set; }
        public object IsEnabledAutoReminders { get; set; }
        public object ManualPaymentType { get; set; }
        public object DateFormatIds { get; set; }
        public object ApiLoginId { get; set; }
    }
}
