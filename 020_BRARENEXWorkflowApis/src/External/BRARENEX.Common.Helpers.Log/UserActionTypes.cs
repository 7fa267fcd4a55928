/*
 * The kinds of user action on settings and host panel access; the members are unnumbered, so
 * reordering them changes their values.
 */
namespace BRARENEX.Common.Helpers.Log
{
    public enum UserActionTypes
    {
        SaveDiskUsageSettings,
        SaveBandwidthUsageSettings,
        UpdatePasswordComplexity,
        SaveGeneralSettings,
        SaveAdditionalServices,
        PermitHostPanelAccess,
        DeleteHostPanelAccess,
        SaveAuthSettings,
        VerifyAuthSettings,
    }
}
