namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class VirtualMachineSearchDto
    {
        public object SortAction { get; set; }
        public object SortField { get; set; }
        public object SortValue { get; set; }
        public object Page { get; set; }
        public object Rpp { get; set; }
    }
}
