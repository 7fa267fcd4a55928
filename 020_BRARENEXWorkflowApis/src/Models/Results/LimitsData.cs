/*
 * Signed-int counterpart of Limits, with cores, RamSizeMb and DdSizeMb but no CPU type.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class LimitsData
    {
        public int CpuCores { get; set; }
        public int RamSizeMb { get; set; }
        public int DdSizeMb { get; set; }
    }
}
