namespace BRARENEX.Workflow.Apis.Models.Logging
{
    /// <summary>
    /// How much the APIs log: the lowest level written and whether debug logs are kept.
    /// </summary>
    public class LoggingValuesDto
    {
        public string LogLevel { get; set; }
        public bool DebugLogsEnabled { get; set; }
    }
}
