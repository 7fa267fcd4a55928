/*
 * Holds resource limits as unsigned integers: CPU type, CPU cores, RamSizeMb and DdSizeMb.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Limits
    {
        public uint CpuType { get; set; }
        public uint CpuCores { get; set; }
        public uint RamSizeMb { get; set; }
        public uint DdSizeMb { get; set; }
    }
}
