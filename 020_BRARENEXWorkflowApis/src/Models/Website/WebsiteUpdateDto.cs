namespace BRARENEX.Workflow.Apis.Models.Website
{
    public partial class WebsiteUpdateDto
    {
    }
}
