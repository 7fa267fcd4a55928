namespace BRARENEX.Workflow.Apis.Models.Provider
{
    public partial class UrlRedirectionDto
    {
    }
}
