/*
 * Sort settings and paging for a list request. Page and Rpp are ints with no range check, so both
 * default to 0.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class VirtualMachineSearchDto
    {
        public string SortAction { get; set; }
        public string SortField { get; set; }
        public string SortValue { get; set; }
        public int Page { get; set; }
        public int Rpp { get; set; }
    }
}
