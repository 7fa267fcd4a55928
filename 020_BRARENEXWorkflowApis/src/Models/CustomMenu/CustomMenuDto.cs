namespace BRARENEX.Workflow.Apis.Models.CustomMenu
{
    public partial class CustomMenuDto
    {
        public int Id { get; set; }
    }
}
