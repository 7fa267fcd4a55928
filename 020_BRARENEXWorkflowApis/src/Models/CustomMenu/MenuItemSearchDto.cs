namespace BRARENEX.Workflow.Apis.Models.CustomMenu
{
    public partial class MenuItemSearchDto
    {
        public object perPage { get; set; }
        public object pageNo { get; set; }
        public object displayName { get; set; }
        public object uri { get; set; }
    }
}
