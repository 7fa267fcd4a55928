namespace BRARENEX.Workflow.Apis.Models.Sites
{
    /// <summary>
    /// A reading of a performance counter of a server (e.g. "Processor" in percent, "Memory" in MB).
    /// </summary>
    public partial class PerfCounterValuesDto
    {
        public string CounterName { get; set; }
        public System.DateTime Time { get; set; }
        public double Value { get; set; }
    }
}
