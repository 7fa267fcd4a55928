namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class LimitsData
    {
        public object CpuCores { get; set; }
        public object RamSizeMb { get; set; }
        public object DdSizeMb { get; set; }
    }
}
