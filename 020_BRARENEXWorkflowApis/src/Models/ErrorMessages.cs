namespace BRARENEX.Workflow.Apis.Models
{
    public static partial class ErrorMessages
    {
        public static string GetLoggingValues { get; set; }
        public static string SetLoggingValues { get; set; }
        public static string GetAllGatewaysError { get; set; }
        public static object GetAllGatewaysException { get; set; }
        public static string GetGatewaySettingsError { get; set; }
        public static object GetGatewaySettingsException { get; set; }
        public static string AddGatewaySettingsError { get; set; }
        public static object AddGatewaySettingsException { get; set; }
        public static string EditGatewaySettingsError { get; set; }
        public static object EditGatewaySettingsException { get; set; }
        public static string DeleteGatewayError { get; set; }
        public static object DeleteGatewayException { get; set; }
        public static string GetGatewayTypesError { get; set; }
        public static object GetGatewayTypesException { get; set; }
        public static string GetGatewayConfigVariablesTypesError { get; set; }
        public static object GetGatewayConfigVariablesTypesException { get; set; }
        public static string AddGatewayConfigVariablesError { get; set; }
        public static object AddGatewayConfigVariablesException { get; set; }
        public static string AddUpdateUserGatewayCurrencySettingError { get; set; }
        public static object AddUpdateUserGatewayCurrencySettingException { get; set; }
    }
}
