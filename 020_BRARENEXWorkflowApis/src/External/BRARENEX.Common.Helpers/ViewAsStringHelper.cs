/*
 * Keeps one process-wide, settable static text for the panel assets endpoint; it starts as null.
 */
namespace BRARENEX.Common.Helpers
{
    public static partial class ViewAsStringHelper
    {
        public static string PanelAssetsEndpoint { get; set; }
    }
}
