/*
 * Carries the server id that a website search is limited to.
 */
namespace BRARENEX.Workflow.Apis.Models.Sites
{
    public partial class WebsiteSearchFilterDto
    {
        public int ServerId { get; set; }
    }
}
