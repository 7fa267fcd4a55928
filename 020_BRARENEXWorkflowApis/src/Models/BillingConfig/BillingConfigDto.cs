/*
 * Carries one entity's billing settings as a flat set of values: outgoing mail (SMTP host, port,
 * security type, password), incoming mail server addresses, time zone and language, tax and
 * payment switches, currency and address. It has no logic of its own, so every value is read and
 * written exactly as set.
 */
namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class BillingConfigDto
    {
        public int BillingConfigId { get; set; }
        public int EntityId { get; set; }
        public string Email { get; set; }
        public string SmtpHost { get; set; }
        public string SecurityType { get; set; }
        /// <summary>
        /// A plain int such as 587, and nothing here checks its range.
        /// </summary>
        public int SMTPPort { get; set; }
        public string SmtpPassword { get; set; }
        public string POP3EmailServerAddress { get; set; }
        public string IMAPEmailServerAddress { get; set; }
        public string TimeZone { get; set; }
        public string DefaultLanguage { get; set; }
        /// <summary>The channel notifications go by (a number the transaction keeps).</summary>
        public int DefaultNotificationChannel { get; set; }
        public bool BillingStatus { get; set; }
        public string TaxStatus { get; set; }
        public int CurrencyId { get; set; }
        public string SystemEmail { get; set; }
        public string GatewayStatus { get; set; }
        public bool MarkAsPaid { get; set; }
        public bool PreventClientAccess { get; set; }
        public bool EnableTax { get; set; }
        public string Address { get; set; }
        public string Apartment { get; set; }
        public bool IsEnabledAutoReminders { get; set; }
        public string ManualPaymentType { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until set.
        /// </summary>
        public System.Collections.Generic.List<int> DateFormatIds { get; set; }
        public int ApiLoginId { get; set; }
    }
}
