namespace BRARENEX.Workflow.Apis.Common.Constants
{
    public partial class AwsVirtualMachine
    {
        public object SortBy { get; set; }
        public object SortOrder { get; set; }
        public object PageNumber { get; set; }
        public object PageSize { get; set; }
        public object Count { get; set; }
    }
}
