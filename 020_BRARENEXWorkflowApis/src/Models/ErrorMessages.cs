/*
 * Fixed message texts for the logging and payment gateway actions. Each gateway action has one
 * Error text and one Exception text. Because they are const, each value is copied into the calling
 * code at compile time, so changing a text needs those callers rebuilt.
 */
namespace BRARENEX.Workflow.Apis.Models
{
    /// <summary>
    /// Messages of the logging and payment gateway actions.
    /// </summary>
    public static class ErrorMessages
    {
        /// <summary>
        /// Both logging texts end with a space after the full stop, so text placed right after them
        /// stays separated.
        /// </summary>
        public const string GetLoggingValues = "The logging values could not be read. ";
        public const string SetLoggingValues = "The logging values could not be saved. ";
        /// <summary>
        /// Each Error text ends in a colon and a space, ready for more text after it. Each
        /// Exception text ends in a full stop and stands as a whole sentence.
        /// </summary>
        public const string GetAllGatewaysError = "Could not get all gateways: ";
        public const string GetAllGatewaysException = "Could not get all gateways.";
        public const string GetGatewaySettingsError = "Could not get gateway settings: ";
        public const string GetGatewaySettingsException = "Could not get gateway settings.";
        public const string AddGatewaySettingsError = "Could not add gateway settings: ";
        public const string AddGatewaySettingsException = "Could not add gateway settings.";
        public const string EditGatewaySettingsError = "Could not edit gateway settings: ";
        public const string EditGatewaySettingsException = "Could not edit gateway settings.";
        public const string DeleteGatewayError = "Could not delete gateway: ";
        public const string DeleteGatewayException = "Could not delete gateway.";
        public const string GetGatewayTypesError = "Could not get gateway types: ";
        public const string GetGatewayTypesException = "Could not get gateway types.";
        public const string GetGatewayConfigVariablesTypesError = "Could not get gateway config variables types: ";
        public const string GetGatewayConfigVariablesTypesException = "Could not get gateway config variables types.";
        public const string AddGatewayConfigVariablesError = "Could not add gateway config variables: ";
        public const string AddGatewayConfigVariablesException = "Could not add gateway config variables.";
        public const string AddUpdateUserGatewayCurrencySettingError = "Could not add update user gateway currency setting: ";
        public const string AddUpdateUserGatewayCurrencySettingException = "Could not add update user gateway currency setting.";
    }
}
