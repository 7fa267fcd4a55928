/*
 * Declares billing configuration for an entity or user: saving mail server, tax, currency and
 * gateway settings, switching the billing, tax and gateway flags, and reading billing, currency
 * and credit settings back.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IBillingConfigTransaction
    {
        /// <summary>
        /// Each setting is its own positional argument, and many neighbours share a string or bool
        /// type, so a swapped pair still compiles.
        /// </summary>
        int AddOrUpdateBillingConfigDetails(int billingConfigId, int entityId, string email, string smtpHost, string securityType, int sMTPPort, string smtpPassword, string pOP3EmailServerAddress, string iMAPEmailServerAddress, string timeZone, string defaultLanguage, int hashCode, bool billingStatus, string taxStatus, int currencyId, string systemEmail, string gatewayStatus, bool markAsPaid, bool preventClientAccess, bool enableTax, string address, string apartment, bool isEnabledAutoReminders, string manualPaymentType);
        int SetupDefaultInvoiceDateFormats(int configId, System.Collections.Generic.List<int> dateFormatIds, int apiLoginId);
        object GetBillignConfig(int? entityId, int? selectedUserId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.UserBillingSettingsResult GetUserBillingSettings(int userId, int? entityId, int userId2);
        /// <summary>
        /// Unlike the tax and gateway toggles, which return nothing, this one returns a
        /// BillingConfigDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.BillingConfig.BillingConfigDto AddOrUpdateBillingStatus(int? entityId, bool isStatus);
        void AddOrUpdateTaxStatus(int? entityId, bool isStatus);
        void AddOrUpdateGatewayStatus(int? entityId, bool isStatus);
        BRARENEX.Workflow.Apis.Models.Results.CurrencyProfileResult GetCurrencyProfile(int ownerId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateUserBillingConfig(int userId, int userId2, BRARENEX.Workflow.Apis.Models.User.UserBillingCreditDto userBillingConfig);
        object GetUserBillingConfig(int apiUserId, int userId);
        /// <summary>
        /// Answers through two out parameters rather than a return value.
        /// </summary>
        void GetCurrencyCode(string loginGatewayCode, out string currencyCode, out string currency);
    }
}
