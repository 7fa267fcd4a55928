namespace BRARENEX.Workflow.Apis.Exceptions
{
    public partial class VmOsTemplateSearchDto
    {
        public int perPage { get; set; }
        public object pageNo { get; set; }
        public string displayName { get; set; }
        public object isWindow { get; set; }
    }
}
