namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    public partial class RbxLoggingSearchDto
    {
        public object SearchString { get; set; }
    }
}
