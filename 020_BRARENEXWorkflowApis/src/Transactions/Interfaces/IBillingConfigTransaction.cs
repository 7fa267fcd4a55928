namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IBillingConfigTransaction
    {
        int AddOrUpdateBillingConfigDetails(object billingConfigId, object entityId, object email, object smtpHost, object securityType, object sMTPPort, object smtpPassword, object pOP3EmailServerAddress, object iMAPEmailServerAddress, object timeZone, object defaultLanguage, object hashCode, object billingStatus, object taxStatus, object currencyId, object systemEmail, object gatewayStatus, object markAsPaid, object preventClientAccess, object enableTax, object address, object apartment, object isEnabledAutoReminders, object manualPaymentType);
        int SetupDefaultInvoiceDateFormats(object configId, object dateFormatIds, object apiLoginId);
        object GetBillignConfig(object entityId, int? selectedUserId, object userId);
        BRARENEX.Workflow.Apis.Models.Results.UserBillingSettingsResult GetUserBillingSettings(int userId, object entityId, object userId2);
        BRARENEX.Workflow.Apis.Models.BillingConfig.BillingConfigDto AddOrUpdateBillingStatus(object entityId, bool isStatus);
        void AddOrUpdateTaxStatus(object entityId, bool isStatus);
        void AddOrUpdateGatewayStatus(object entityId, bool isStatus);
        BRARENEX.Workflow.Apis.Models.Results.CurrencyProfileResult GetCurrencyProfile(int ownerId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateUserBillingConfig(object userId, int userId2, BRARENEX.Workflow.Apis.Models.User.UserBillingCreditDto userBillingConfig);
        object GetUserBillingConfig(object apiUserId, int userId);
        void GetCurrencyCode(object loginGatewayCode, out string currencyCode, out string currency);
    }
}
