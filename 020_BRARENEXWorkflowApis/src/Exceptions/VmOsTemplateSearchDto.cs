namespace BRARENEX.Workflow.Apis.Exceptions
{
    public partial class VmOsTemplateSearchDto
    {
        public object perPage { get; set; }
        public object pageNo { get; set; }
        public object displayName { get; set; }
        public object isWindow { get; set; }
    }
}
