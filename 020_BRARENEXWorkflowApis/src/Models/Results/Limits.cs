namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Limits
    {
        public object CpuType { get; set; }
        public object CpuCores { get; set; }
        public object RamSizeMb { get; set; }
        public object DdSizeMb { get; set; }
    }
}
