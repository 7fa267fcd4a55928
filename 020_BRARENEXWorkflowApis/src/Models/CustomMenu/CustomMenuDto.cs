namespace BRARENEX.Workflow.Apis.Models.CustomMenu
{
    public partial class CustomMenuDto
    {
    }
}
