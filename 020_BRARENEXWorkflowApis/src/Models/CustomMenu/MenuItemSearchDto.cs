namespace BRARENEX.Workflow.Apis.Models.CustomMenu
{
    public partial class MenuItemSearchDto
    {
        public int perPage { get; set; }
        public object pageNo { get; set; }
        public string displayName { get; set; }
        public object uri { get; set; }
    }
}
