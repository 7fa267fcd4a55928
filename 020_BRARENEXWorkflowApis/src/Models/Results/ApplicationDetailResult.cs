namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ApplicationDetailResult
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string CacheWarmupUrl { get; set; }
        public object EnvironmentVariables { get; set; }
        public object EnvironmentVariablesMerge { get; set; }
        public object CronTasks { get; set; }
        public object CronTasksMerge { get; set; }
        public bool IsWarmupAllSlots { get; set; }
        public bool UseChrome { get; set; }
        public object StartupFile { get; set; }
        public string ApplicationMode { get; set; }
    }
}
