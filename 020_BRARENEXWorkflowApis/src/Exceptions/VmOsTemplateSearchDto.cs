/*
 * Carries the paging and filter values a search of operating system templates sends.
 */
namespace BRARENEX.Workflow.Apis.Exceptions
{
    public partial class VmOsTemplateSearchDto
    {
        public int perPage { get; set; }
        public int pageNo { get; set; }
        public string displayName { get; set; }
        public bool isWindow { get; set; }
    }
}
