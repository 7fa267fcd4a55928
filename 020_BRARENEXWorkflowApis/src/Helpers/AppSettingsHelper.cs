namespace BRARENEX.Workflow.Apis.Helpers
{
    public static partial class AppSettingsHelper
    {
        public static object DefaultTimeoutInMinute { get; set; }
    }
}
