/*
 * Holds the settings of a hosted application: its name and URLs, environment variables and cron
 * tasks each paired with a merge flag, warmup and browser flags, a startup file and a mode.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ApplicationDetailResult
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string CacheWarmupUrl { get; set; }
        public string EnvironmentVariables { get; set; }
        public bool EnvironmentVariablesMerge { get; set; }
        public string CronTasks { get; set; }
        public bool CronTasksMerge { get; set; }
        public bool IsWarmupAllSlots { get; set; }
        public bool UseChrome { get; set; }
        public string StartupFile { get; set; }
        public string ApplicationMode { get; set; }
    }
}
