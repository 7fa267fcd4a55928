namespace BRARENEX.Workflow.Apis.Models.ServerInfo
{
    /// <summary>
    /// A system service of a server: its state (Running, Stopped, Paused) and start mode (Manual,
    /// Automatic, Disabled).
    /// </summary>
    public class SystemServiceDto
    {
        public string ServiceName { get; set; }
        public string DisplayName { get; set; }
        public string Status { get; set; }
        public string StartMode { get; set; }
    }

    /// <summary>
    /// The system the API runs on.
    /// </summary>
    public class SystemInformationDto
    {
        public string MachineName { get; set; }
        public string OperatingSystem { get; set; }
        public int ProcessorCount { get; set; }
        public string RuntimeVersion { get; set; }
        public System.TimeSpan Uptime { get; set; }
    }
}
