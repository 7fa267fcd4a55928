using System.Configuration;

namespace BRARENEX.Workflow.Apis.Helpers
{
    /// <summary>
    /// Settings of the queued operations.
    /// </summary>
    public static class AppSettingsHelper
    {
        /// <summary>How long a queued operation may run ("DefaultTimeoutInMinute", 30 when not set).</summary>
        public static int DefaultTimeoutInMinute => int.TryParse(ConfigurationManager.AppSettings["DefaultTimeoutInMinute"], out var minutes) ? minutes : 30;
    }
}
