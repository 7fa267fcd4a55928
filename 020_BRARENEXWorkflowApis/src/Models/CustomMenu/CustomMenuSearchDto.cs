namespace BRARENEX.Workflow.Apis.Models.CustomMenu
{
    public partial class CustomMenuSearchDto
    {
        public object perPage { get; set; }
        public object pageNo { get; set; }
        public object displayName { get; set; }
        public object uri { get; set; }
    }
}
