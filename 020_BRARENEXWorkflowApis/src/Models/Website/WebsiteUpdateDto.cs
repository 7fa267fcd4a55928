/*
 * The only two website settings this update carries: document root and application framework.
 */
namespace BRARENEX.Workflow.Apis.Models.Website
{
    public partial class WebsiteUpdateDto
    {
        public string DocumentRoot { get; set; }
        public string ApplicationFramework { get; set; }
    }
}
