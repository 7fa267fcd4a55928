/*
 * Carries only the name of a public folder mailbox.
 */
namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public partial class PublicFolderMailboxDto
    {
        public string Name { get; set; }
    }
}
