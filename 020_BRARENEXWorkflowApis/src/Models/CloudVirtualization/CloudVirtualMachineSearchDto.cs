namespace BRARENEX.Workflow.Apis.Models.CloudVirtualization
{
    public partial class CloudVirtualMachineSearchDto
    {
        /// <summary>"DisplayName" or "Id" (the default).</summary>
        public string SortBy { get; set; }
        /// <summary>1 for descending.</summary>
        public int SortOrder { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
