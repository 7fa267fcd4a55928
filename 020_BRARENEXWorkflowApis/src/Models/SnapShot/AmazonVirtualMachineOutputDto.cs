namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class AmazonVirtualMachineOutputDto
    {
        public object AwsVirtualMachines { get; set; }
        public object SortBy { get; set; }
        public object SortOrder { get; set; }
        public object PageNumber { get; set; }
        public object PageSize { get; set; }
        public object Count { get; set; }
    }
}
