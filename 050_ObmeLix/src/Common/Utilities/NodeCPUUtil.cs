/*
 * Formats an L2 cache value for display, showing the not-available text when it is below 1.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace Common.Utilities
{
    public static class NodeCPUUtil
    {
        public static string L2CacheToString(int cache)
        {
            return cache >= 1 ? cache.ToString() : WPFDashboard.NotAvailable;
        }
    }
}
