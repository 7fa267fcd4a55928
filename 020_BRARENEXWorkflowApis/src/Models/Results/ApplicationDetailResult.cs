namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ApplicationDetailResult
    {
        public object Name { get; set; }
        public object Url { get; set; }
        public object CacheWarmupUrl { get; set; }
        public object EnvironmentVariables { get; set; }
        public object EnvironmentVariablesMerge { get; set; }
        public object CronTasks { get; set; }
        public object CronTasksMerge { get; set; }
        public object IsWarmupAllSlots { get; set; }
        public object UseChrome { get; set; }
        public object StartupFile { get; set; }
        public object ApplicationMode { get; set; }
    }
}
