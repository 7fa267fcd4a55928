/*
 * The settings areas a user action can fall under; the values run from zero in declaration order.
 */
namespace BRARENEX.Common.Helpers.Log
{
    public enum UserActionCategories
    {
        DiskUsageSettings,
        BandwidthUsageSettings,
        DisplaySettings,
        GeneralSettings,
        AdditionalServicesSettings,
        Configurations,
        AuthSettings,
    }
}
