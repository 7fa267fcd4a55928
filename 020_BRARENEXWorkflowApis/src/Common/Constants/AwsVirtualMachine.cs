/*
 * Adds sort, page and count values to the partial AwsVirtualMachine class.
 */
namespace BRARENEX.Workflow.Apis.Common.Constants
{
    public partial class AwsVirtualMachine
    {
        public string SortBy { get; set; }
        public int SortOrder { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int Count { get; set; }
    }
}
