/*
 * Adds nothing to ResourceMapping and carries a mail server's ApiResource through it.
 */
namespace BRARENEX.Workflow.Apis.Mappers
{
    public class MailServerResource : ResourceMapping
    {
    }
}
