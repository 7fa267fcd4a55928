/*
 * One page of cloud virtual machine summaries, returned with the sort field, sort direction, page
 * number, page size and a count.
 */
namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class AmazonVirtualMachineOutputDto
    {
        public System.Collections.Generic.IList<BRARENEX.Workflow.Apis.Models.SnapShot.CloudVirtualMachineSimpleDto> AwsVirtualMachines { get; set; }
        public string SortBy { get; set; }
        public int SortOrder { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// Count is set separately from the list, so it need not equal the number of items in
        /// AwsVirtualMachines.
        /// </summary>
        public int Count { get; set; }
    }
}
