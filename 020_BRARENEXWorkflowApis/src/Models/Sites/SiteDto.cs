namespace BRARENEX.Workflow.Apis.Models.Sites
{
    public partial class SiteDto
    {
    }
}
