/*
 * Adds nothing to ResourceMapping and carries a website's ApiResource through it.
 */
namespace BRARENEX.Workflow.Apis.Mappers
{
    public class WebsiteResource : ResourceMapping
    {
    }
}
